/*
 * Sets inPendulumSoundTrigger to true when a collider tagged Player enters and false when one
 * leaves; other tags leave it unchanged.
 */
using UnityEngine;

public class CanPlayPendulumSoundTrigger : MonoBehaviour
{
    public bool inPendulumSoundTrigger;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inPendulumSoundTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inPendulumSoundTrigger = false;
        }
    }
}
