/*
 * A box on this pressure pad starts a waterfall after 2 s, then lowers WaterContainer toward
 * targetDown and sets rotate, which RotatePlatform polls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WaterFallPressureTrigger : MonoBehaviour
{
    public GameObject WaterContainer;
    public Transform targetDown;
    public float speed;
    public bool inWFTrigger;
    public bool IsOK;
    public ParticleSystem waterFall;
    public bool rotate;
   bool soundPlayed;
    [SerializeField]
    private GameObject CollidingEffect;

    
    void Start()
    {
        rotate = false;
        waterFall.enableEmission = false;
    }


    void Update()
    {
        if (inWFTrigger == true)
        {
            IsOK = true;
            // A new coroutine starts every frame the box stays, so from 7 s on the container moves
            // one step per frame; coroutines already started keep running after the box leaves.
            StartCoroutine(ActivateWaterfall());
        }
        if (inWFTrigger == false)
        {
            IsOK = false;
        }


    }
    void FixedUpdate()
    {

    }

    IEnumerator ActivateWaterfall()
    {
        yield return new WaitForSeconds(2f);
        waterFall.enableEmission = true;
        yield return new WaitForSeconds(5f);
        if (!soundPlayed)
        {
            AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
            soundPlayed = true;
        }
        float step = speed * Time.deltaTime;
        WaterContainer.transform.position = Vector3.MoveTowards(WaterContainer.transform.position, targetDown.position, step);
        yield return new WaitForSeconds(.3f);
        // rotate is never reset in this class, so once set it stays true.
        rotate = true;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Box")
        {
            inWFTrigger = true;
            AudioManager.instance.PlaySound("PressurePadSound");
            // The effect object is activated on entry but not hidden again here.
            CollidingEffect.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Box")
        {
            inWFTrigger = false;

        }
    }
}
