/*
 * Plays CrushTrapSound when a CrushTrap-tagged object enters, but only while RefScrip reports its
 * sound trigger is occupied.
 */
using UnityEngine;


public class PlayCrushTrapSound : MonoBehaviour
{
    public CanPlayCrushTrapSoundTrigger RefScrip;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "CrushTrap" && RefScrip.inCrushTrapSoundTrigger)
        {
            AudioManager.instance.PlaySound("CrushTrapSound");
        }
    }

   
}
