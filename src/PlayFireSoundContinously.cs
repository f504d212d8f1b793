/*
 * Loops the fire clip by replaying it whenever the source goes quiet while the fire-holder trigger
 * is occupied, and stops it as soon as that flag turns false.
 */
using UnityEngine;

public class PlayFireSoundContinously : MonoBehaviour
{
    public CanPlayFireHolderSound SoundScript;
    public AudioClip audioClip;
    public AudioSource audioSource;

    void Update()
    {

        if (SoundScript.inFireHolderSoundTrigger == true && !audioSource.isPlaying)
        {
            audioSource.PlayOneShot(audioClip);

        }

        if(SoundScript.inFireHolderSoundTrigger == false && audioSource.isPlaying)
        {
            audioSource.Stop();
        }

    }
}
