/*
 * Stops the looping platform-rotation sound when a collider tagged "trig" enters this 2D trigger.
 */
using UnityEngine;
using TMPro;

public class TrigStopSoundMovingPlatformWateraFallPressurePath : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "trig")
        AudioManager.instance.StopSound("PlatformRotateLoop");
    }
}
