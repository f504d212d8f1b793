/*
 * Sets inCrushTrapSoundTrigger to true when a collider tagged Player enters and false when one
 * leaves; other tags leave it unchanged.
 */
using UnityEngine;

public class CanPlayCrushTrapSoundTrigger : MonoBehaviour
{
    public bool inCrushTrapSoundTrigger;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inCrushTrapSoundTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inCrushTrapSoundTrigger = false;
        }
    }
}
