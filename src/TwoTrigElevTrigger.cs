/*
 * Marks a pad as on while an object tagged TwoTrigElev is inside it, and carries the player by
 * parenting it while they touch.
 */
using UnityEngine.UI;
using UnityEngine;

public class TwoTrigElevTrigger : MonoBehaviour
{
    public bool inElvTrigger;
    public bool IsOn;

    void Start()
    {

    }
    /// <summary>
    /// IsOn is copied from inElvTrigger every frame, so it follows a trigger change on the next
    /// Update.
    /// </summary>
    void Update()
    {
        if (inElvTrigger == true)
        {
            IsOn = true;
        }
        if (inElvTrigger == false)
        {
            IsOn = false;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "TwoTrigElev")
        {
            inElvTrigger = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "TwoTrigElev")
        {
            inElvTrigger = false;

        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.parent = transform;
        }

    }
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.transform.SetParent(null);
        }

    }
}
