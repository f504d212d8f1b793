using UnityEngine;

public class HorseFireSound : MonoBehaviour
{
    public AudioClip audioClip;
    public AudioSource audioSource;
    public CanPlayFireHolderSound Scl;

    // Start is called before the first frame update
    void Start()
    {
        audioSource.clip = audioClip;
    }

    // Update is called once per frame
    void Update()
    {
        if (Scl.inFireHolderSoundTrigger == true && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
        if (Scl.inFireHolderSoundTrigger == false)
        {
            audioSource.Stop();
        }
    }
}
