// Stand-in for the engine's audio (the engine host is not available here): keeps clip, play state and mixer values; plays no sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        bool playing;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get { return playing; } }
        /// <summary>Host-readable: how many times Play or PlayOneShot was called.</summary>
        public int playCount { get; private set; }

        public void Play() { playing = true; playCount++; }
        public void PlayOneShot(AudioClip clip) { playing = true; playCount++; }
        public void Stop() { playing = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
