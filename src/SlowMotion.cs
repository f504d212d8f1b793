/*
 * While the player stands in this trigger, Action sets refScript's speed to DoorSlowSpeed for
 * tilltime seconds, then sets it to PrevDoorSlowSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowMotion : MonoBehaviour
{
    public float timePassed = 0;
    public float TimeReset = 0;
    public int PrevDoorSlowSpeed = 0;
    public TimeDoor refScript;
    public bool Active = false;
   public bool inTrigger;
    public float tilltime = 3f;
    public float DoorSlowSpeed = 1f;

    void Start()
    {

    }


    void Update()
    {
        // Holding timePassed at TimeReset between runs makes each run count from TimeReset up to
        // tilltime.
        if (Active == false)
        {
            timePassed = TimeReset;
        }
        SlowStart();

    }

    private IEnumerator SlowMotionStart()
    {

        while (timePassed <= tilltime)
        {
            timePassed += Time.deltaTime;
            Active = true;
            refScript.speed = DoorSlowSpeed;
            yield return null;
        }
        // The first loop leaves timePassed above tilltime. This loop resets it and restores the
        // speed, then ends after one frame as long as TimeReset is below tilltime.
        while (timePassed >= tilltime)
        {
            timePassed = TimeReset;
            Active = false;
            refScript.speed = PrevDoorSlowSpeed;

            yield return null;
        }

    }
   
    public void SlowStart()
    {
        if (inTrigger == true && Active == false && Input.GetButtonDown("Action"))

            StartCoroutine(SlowMotionStart());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;

        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;

        }
    }
}
