/*
 * Sets IsTButtonPressed to true when r is pressed while a Player-tagged 3D collider is inside this
 * trigger. Nothing here clears the flag, and leaving the trigger only stops later presses from
 * counting.
 */
using UnityEngine;

public class WaterGodTaskComplete : MonoBehaviour
{
    public bool inWTTrigger;
    public bool IsTButtonPressed;
    void Start()
    {
        
    }

    void Update()
    {
        if (inWTTrigger && Input.GetKeyDown("r"))
        {

            IsTButtonPressed = true;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
             
            inWTTrigger = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inWTTrigger = false;
        }
    }
}
