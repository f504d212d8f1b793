/*
 * Tracks whether the player is inside this trigger, setting inTrigger on enter and clearing it on
 * exit. The door-unlock scripts read this flag to show their button and allow operation.
 */
using UnityEngine;

public class OnTriggerEnterMakeLaserBoolActive : MonoBehaviour
{
    public bool inTrigger;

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
}
