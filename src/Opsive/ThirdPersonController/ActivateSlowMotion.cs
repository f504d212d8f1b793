/*
 * Slows the TimeDoor on the same object for a fixed time on any Action press, with no trigger
 * check. Update starts SlowMotion only while active is false, and resets timePassed to TimeReset
 * then. Each frame, SlowMotion sets the door's speed to DoorSlowSpeed until timePassed exceeds
 * tilltime. It then restores PrevDoorSlowSpeed and clears active, so a later press starts a fresh
 * period.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class ActivateSlowMotion : MonoBehaviour
    {

        public float timePassed;
        public float TimeReset;
        public float tilltime = 3;
        public int PrevDoorSlowSpeed;
        public float DoorSlowSpeed = 1;
        public TimeDoor refScript;
        public bool active;
        // Start is called before the first frame update
        void Start()
        {
            refScript = GetComponent<TimeDoor>();
        }

        // Update is called once per frame
        void Update()
        {
            if(active == false)
            {
                timePassed = TimeReset;
            }
            // A press while a slowdown runs is ignored.
            if (!active && Input.GetButtonDown("Action"))
            {
                StartCoroutine(SlowMotion());
            }
        }
        IEnumerator SlowMotion()
        {            
            while (timePassed <= tilltime)
            {
                timePassed += Time.deltaTime;
                active = true;
                refScript.speed = DoorSlowSpeed;
                yield return null;
            }
            // With the defaults (TimeReset 0, tilltime 3) this loop runs once, because the reset
            // value is below tilltime.
            while (timePassed >= tilltime)
            {
                timePassed = TimeReset;
                active = false;
                refScript.speed = PrevDoorSlowSpeed;
                yield return null;
            }            
        }
    }
}
