/*
 * While the player stands in its 3D trigger, pressing R starts a timed chain that swaps rendering
 * from CamMain to Cam2 and back. OnTriggerEnter and OnTriggerExit set inTrigger for objects tagged
 * Player, and Update reads it alongside the key. Start disables Cam2 so only CamMain renders at
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwitchDoorMain: MonoBehaviour
{
    public bool inTrigger;

    public bool IsPressed = false;
    public Camera CamMain;
    public Camera Cam2;

   

    void Start()
    {
        Cam2.enabled = false;
        
    }


    void Update()
    {
        if(inTrigger == true && Input.GetKeyDown("r"))
        {
            // Stays true after the first press; nothing in this class resets it.
            IsPressed = true;

            // Each press replaces the running chain: a 2 s wait, then Cam2 shows for 4 s, so the
            // main view returns 6 s after the last key.
            StopAllCoroutines();
            StartCoroutine(coRoutineLeverTime(2f));
            
            
            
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
    IEnumerator coRoutineLeverTime(float waitTime)
    {
        Debug.Log("Lever activated");
        yield return new WaitForSeconds(waitTime);
        Debug.Log("switched to camera switch mode");
        
        // Runs as its own coroutine, so a new press can cancel it while Cam2 is showing.
        StartCoroutine(coRoutineCamSwitch(4f));
        

    }

    IEnumerator coRoutineCamSwitch(float waitTime)
    {
        Debug.Log("Co routine started");
        CamMain.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Co routine ended");
        Cam2.enabled = false;
        CamMain.enabled = true;



    }
}
