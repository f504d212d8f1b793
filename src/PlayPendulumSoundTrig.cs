/*
 * Plays the swing sound when a Pendulum-tagged object enters, gated by
 * RefScript.inPendulumSoundTrigger.
 */
using UnityEngine;

public class PlayPendulumSoundTrig : MonoBehaviour
{
    public CanPlayPendulumSoundTrigger RefScript;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Pendulum" && RefScript.inPendulumSoundTrigger) { 
            AudioManager.instance.PlaySound("PendulumSwingSound");
        }
    }
}
