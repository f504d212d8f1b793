/*
 * Shows the portal and its effect three seconds after both linked levers report pressed. The
 * portal starts hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PortalActivate : MonoBehaviour
{
    public PortalActivateButton B1;
    public PortalActivateButton B2;
    public GameObject PortalEffect;
    public GameObject Portal;
    void Start()
    {
        Portal.SetActive(false);
   
    }

    void FixedUpdate()
    {
        // While both stay pressed, every physics step starts another delayed activation, and each
        // one only sets the objects active.
        if(B1.IsPressed && B2.IsPressed)
        {
            StartCoroutine(ActivatePortalAfter(3.0f));
        }
    }

    IEnumerator ActivatePortalAfter(float waitTime)
    {


        yield return new WaitForSeconds(waitTime);
        PortalEffect.SetActive (true);
        Portal.SetActive(true);
    }
}
