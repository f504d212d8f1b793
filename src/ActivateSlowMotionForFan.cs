/*
 * Lets the player slow a fan for a fixed time. While a Player-tagged collider is inside this
 * trigger and no slowdown runs, an Action press starts SlowMotion. SlowMotion sets the fan's
 * FanRotate to timeSlow with speed FanSlowSpeed, counting timePassed up to tilltime. It then
 * clears timeSlow and sets speed to PrevDoorSlowSpeed. Update puts timePassed back to TimeReset
 * whenever active is false, so each press gets a full period.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateSlowMotionForFan : MonoBehaviour
{

    public float timePassed;
    public float TimeReset;
    public float tilltime = 3;
    public int PrevDoorSlowSpeed;
    public float FanSlowSpeed = 1;
    public GameObject fan;
    FanRotate fanRotate;
    public bool active;
    public bool inTrigger;
    // Start is called before the first frame update
    void Start()
    {
        fanRotate = fan.GetComponent<FanRotate>();
    }

    // Update is called once per frame
    void Update()
    {
        if (active == false)
        {
            timePassed = TimeReset;
        }
        SlowStart();
    }
    /// <summary>
    /// The first loop runs once per frame until timePassed exceeds tilltime. After the reset, the
    /// second loop repeats only while TimeReset is at least tilltime, so with TimeReset 0 and
    /// tilltime 3 it runs once.
    /// </summary>
    IEnumerator SlowMotion()
    {
        while (timePassed <= tilltime)
        {
            timePassed += Time.deltaTime;
            active = true;
            fanRotate.timeSlow = true;
            fanRotate.speed = FanSlowSpeed;
            yield return null;
        }
        while (timePassed >= tilltime)
        {
            timePassed = TimeReset;
            active = false;
            fanRotate.timeSlow = false;
            fanRotate.speed = PrevDoorSlowSpeed;
            yield return null;
        }
    }
    public void SlowStart()
    {
        // Action counts only while the player is inside the trigger and the fan isn't slowed.
        if (inTrigger && !active)
        {
            if (Input.GetButtonDown("Action"))
            {
                StartCoroutine(SlowMotion());
            }
        }        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
        }
    }
}
