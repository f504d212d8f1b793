using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [SerializeField]
    Sound[] sounds;

    /// <summary>
    /// The first instance persists across scenes and gives every sound its own AudioSource; later
    /// copies destroy their GameObject.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetSource(gameObject.AddComponent<AudioSource>());
        }
    }

    public void PlaySound(string _name)
    {
        Sound sound = FindSound(_name);
        if (sound != null)
        {
            sound.Play();
        }
    }

    public void StopSound(string _name)
    {
        Sound sound = FindSound(_name);
        if (sound != null)
        {
            sound.Stop();
        }
    }

    // A name missing from the list only logs a warning.
    private Sound FindSound(string _name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _name)
            {
                return sounds[i];
            }
        }
        Debug.LogWarning("AudioManager: Sound not found in list: " + _name);
        return null;
    }
}
