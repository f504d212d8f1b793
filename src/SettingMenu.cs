/*
 * Keeps the music and effect mixer volumes in PlayerPrefs as either 0 or -80 and shows the
 * matching on or off button for each.
 */
using UnityEngine;
using UnityEngine.Audio;


public class SettingMenu : MonoBehaviour
{
    public AudioMixer MusicAudioMixer;
    public AudioMixer EffectsAudioMixer;
    [SerializeField]
    private GameObject MusicOnBut;
    [SerializeField]
    private GameObject MusicOffBut;
    [SerializeField]
    private GameObject EffectOnBut;
    [SerializeField]
    private GameObject EffectOffBut;

    float MusicValue;
      float EffectValue;
    private void Awake()
    {
        // Read in Awake so Start can apply them; a value that was never saved reads as 0, the
        // unmuted level.
        MusicValue = PlayerPrefs.GetFloat("SavedMusicVal", 0);
        EffectValue = PlayerPrefs.GetFloat("SavedEffectVal", 0);
    }
    void Start()
    {
        
        // The mixer parameter names differ: music uses MusicVolume and effects use volume.
        MusicAudioMixer.SetFloat("MusicVolume", MusicValue);
        EffectsAudioMixer.SetFloat("volume", EffectValue);

        // Exactly -80 is the muted value that MuteMusic writes; any other saved value shows the on
        // button.
        if (MusicValue == -80)
        {
            MusicOnBut.SetActive(false);
            MusicOffBut.SetActive(true);

        }
        else
        {
            MusicOnBut.SetActive(true);
            MusicOffBut.SetActive(false);
        }
        if (EffectValue == -80)
        {
            EffectOnBut.SetActive(false);
            EffectOffBut.SetActive(true);
        }
        else
        {
            EffectOnBut.SetActive(true);
            EffectOffBut.SetActive(false);
        }
    }


    /// <summary>
    /// Each of the four button handlers sets the mixer, saves the same value, swaps the two buttons
    /// and refreshes the cached fields.
    /// </summary>
    public void MuteMusic()
    {
        MusicAudioMixer.SetFloat("MusicVolume", -80f);
        PlayerPrefs.SetFloat("SavedMusicVal", -80);
        MusicOnBut.SetActive(false);
        MusicOffBut.SetActive(true);
        UpdateValues();
    }
    public void UnMuteMusic()
    {
        MusicAudioMixer.SetFloat("MusicVolume",0);
        PlayerPrefs.SetFloat("SavedMusicVal", 0);
        MusicOnBut.SetActive(true);
        MusicOffBut.SetActive(false);
        UpdateValues();
    }
    public void MuteEffects()
    {
        EffectsAudioMixer.SetFloat("volume", -80f);
        PlayerPrefs.SetFloat("SavedEffectVal", -80);
        EffectOnBut.SetActive(false);
        EffectOffBut.SetActive(true);
        UpdateValues();
    }
    public void UnMuteEffects()
    {
        EffectsAudioMixer.SetFloat("volume", 0);
        PlayerPrefs.SetFloat("SavedEffectVal",  0);
        EffectOnBut.SetActive(true);
        EffectOffBut.SetActive(false);
        UpdateValues();
    }
    /// <summary>
    /// Re-reads both saved values so MusicValue and EffectValue match what the handlers just
    /// stored.
    /// </summary>
    void UpdateValues()
    {
        MusicValue = PlayerPrefs.GetFloat("SavedMusicVal", 0);
        EffectValue = PlayerPrefs.GetFloat("SavedEffectVal", 0);
    }

}
