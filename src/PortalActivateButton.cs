/*
 * Lever worked with the F key while the player is inside its trigger. It marks itself pressed,
 * waits two seconds, switches the view to the second camera for four seconds, then switches back.
 * IsPressed is never cleared here, so once pulled it stays pressed for PortalActivate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortalActivateButton : MonoBehaviour
{
    public bool inTrigger;
    public bool IsPressed;
    public Camera CamMain;
    public Camera Cam2;
    void Start()
    {
        Cam2.enabled = false;
    }

    void Update()
    {
        // Each F press while inside starts a new lever sequence.
        if (inTrigger && Input.GetKeyDown("f"))
        {
            IsPressed = true;
            StartCoroutine(coRoutineLeverTime(2.0f));
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)

    {
        if (other.tag == "Player")
        {
            inTrigger = true;

        }
    }
    private void OnTriggerExit2D(Collider2D other)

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
        StartCoroutine(coRoutineCamSwitch(4.0f));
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
