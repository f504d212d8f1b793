using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TwoTrigElevMove : MonoBehaviour
{
    public TwoTrigElevTrigger Trig1;
    public TwoTrigElevTrigger Trig2;
    public Transform MovePoint;
    public GameObject MoveObject;
    public float speed = .5f;
    public float sectoMove = 5f;

    void Start()
    {

    }


    void FixedUpdate()
    {
        // The platform moves only while both pads report IsOn.
        if (Trig1.IsOn == true && Trig2.IsOn == true)
        {
            StartCoroutine(ActivateElv());
        }
        else
            StopAllCoroutines();

    }
    /// <summary>
    /// Each call waits sectoMove seconds, then advances the platform one step of speed ×
    /// fixedDeltaTime toward MovePoint. Releasing a pad stops the calls still waiting.
    /// </summary>
    IEnumerator ActivateElv()
    {
        yield return new WaitForSeconds(sectoMove);
        MoveObject.transform.position = Vector3.MoveTowards(MoveObject.transform.position, MovePoint.position, speed * Time.fixedDeltaTime);
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.parent = transform;
        }
        if (other.gameObject.tag == "Box")
        {
            other.transform.parent = transform;
        }

    }

    /// <summary>
    /// Any object that leaves the collision is unparented, whatever its tag.
    /// </summary>
    void OnCollisionExit2D(Collision2D other)
    {
        other.transform.SetParent(null);
    }


}
