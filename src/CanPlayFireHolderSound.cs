/*
 * Sets inFireHolderSoundTrigger to true when a collider tagged Player enters and false when one
 * leaves; other tags leave it unchanged.
 */
using UnityEngine;

public class CanPlayFireHolderSound : MonoBehaviour
{
    public bool inFireHolderSoundTrigger;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inFireHolderSoundTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inFireHolderSoundTrigger = false;
        }
    }
}
