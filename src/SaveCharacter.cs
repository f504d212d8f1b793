/*
 * Lets the player pick one of six characters with toggles and type a name, restoring both from
 * PlayerPrefs in Start and writing them back when the save button is pressed. The character is
 * stored as an int from 1 to 6 under "Character", and the upper-cased name is stored under
 * "CharacterName" with "SAM" as the default. Outside the main menu, the panel fades in on Start.
 * After a valid save it fades out over 0.5 s and is then destroyed. Both fades run the
 * FadeCanvasGroup coroutine on the same CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveCharacter : MonoBehaviour
{
    [SerializeField] Toggle Prince;
    [SerializeField] Toggle Princess;
    [SerializeField] Toggle Kid;
    [SerializeField] Toggle Dog;
    [SerializeField] Toggle Cat;
    [SerializeField] Toggle Dianasoure;
    [SerializeField] InputField Name;
    string NameSave;
    int storedCharacter;
    string storedName;

    int savedCharacter;

    [SerializeField] CanvasGroup CanGrp;
    [SerializeField] bool IsMainMenu;

    [SerializeField] GameObject NameBlankText;
    private void Start()
    {
        // The Name content type makes the InputField capitalise each word as it is typed.
        Name.contentType = InputField.ContentType.Name;

        if (!IsMainMenu)
        {
            FadeIn();
        }

        // The default of 0 matches no branch below, so when nothing has been saved the toggles
        // keep their scene settings.
        savedCharacter = PlayerPrefs.GetInt("Character", 0);

        if (savedCharacter == 1)
        {
            Prince.isOn = true;
            Princess.isOn = false;
            Kid.isOn = false;
            Dog.isOn = false;
            Cat.isOn = false;
            Dianasoure.isOn = false;
        }
        else if (savedCharacter == 2)
        {
            Princess.isOn = true;
            Prince.isOn = false;
            Kid.isOn = false;
            Dog.isOn = false;
            Cat.isOn = false;
            Dianasoure.isOn = false;
        }
        else if (savedCharacter == 3)
        {
            Kid.isOn = true;
            Princess.isOn = false;
            Prince.isOn = false;
            Dog.isOn = false;
            Cat.isOn = false;
            Dianasoure.isOn = false;
        }
        else if (savedCharacter == 4)
        {
            Dog.isOn = true;
            Princess.isOn = false;
            Kid.isOn = false;
            Prince.isOn = false;
            Cat.isOn = false;
            Dianasoure.isOn = false;
        }
        else if (savedCharacter == 5)
        {
            Cat.isOn = true;
            Princess.isOn = false;
            Kid.isOn = false;
            Dog.isOn = false;
            Prince.isOn = false;
            Dianasoure.isOn = false;
        }
        else if (savedCharacter == 6)
        {
            Dianasoure.isOn = true;
            Princess.isOn = false;
            Kid.isOn = false;
            Dog.isOn = false;
            Cat.isOn = false;
            Prince.isOn = false;
        }
        Name.text = PlayerPrefs.GetString("CharacterName", "SAM");
        storedCharacter = PlayerPrefs.GetInt("Character", 0);
        storedName = PlayerPrefs.GetString("CharacterName", "SAM");
    }
    public void SaveCharacterButton()
    {
        AudioManager.instance.PlaySound("MenuButton");
        // Only these three exact strings count as blank: empty, one space, or one apostrophe. On a
        // blank name nothing is saved and the panel stays open.
        if (Name.text == string.Empty || Name.text == " " || Name.text == "'")
        {
            NameBlankText.SetActive(true);
            return;
        }
        // The first toggle found on, in this order, decides the value. If no toggle is on, the
        // stored "Character" stays as it was.
        if (Prince.isOn)
        {
            PlayerPrefs.SetInt("Character", 1);
        }
        else if (Princess.isOn)
        {
            PlayerPrefs.SetInt("Character", 2);
        }
        else if (Kid.isOn)
        {
            PlayerPrefs.SetInt("Character", 3);
        }
        else if (Dog.isOn)
        {
            PlayerPrefs.SetInt("Character", 4);
        }
        else if (Cat.isOn)
        {
            PlayerPrefs.SetInt("Character", 5);
        }
        else if(Dianasoure.isOn)
        {
            PlayerPrefs.SetInt("Character", 6);

        }
        // For example, "sam" is stored as "SAM", matching the default casing.
        NameSave = Name.text.ToUpper();
        PlayerPrefs.SetString("CharacterName", NameSave);
        UpdateValues();
        if (!IsMainMenu)
        {
            FadeOut();
            // The 0.5 s delay equals FadeCanvasGroup's default lerpTime, so the object is removed
            // only after the fade has finished.
            Invoke("Disable", 0.5f);
        }


    }
    private void Disable()
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
    void UpdateValues()
    {
        storedCharacter = PlayerPrefs.GetInt("Character", 0);
        storedName = PlayerPrefs.GetString("CharacterName", "SAM");
    }
    public void FadeIn()
    {
        StartCoroutine(FadeCanvasGroup(CanGrp, CanGrp.alpha, 1));
    }
    public void FadeOut()
    {
        StartCoroutine(FadeCanvasGroup(CanGrp, CanGrp.alpha, 0));
    }
    /// <summary>
    /// The alpha is taken from the fraction of lerpTime that has elapsed. For example, 0.25 s into
    /// a 0.5 s fade gives t = 0.5, so the alpha is halfway between start and end. The loop sets the
    /// alpha before checking for t &gt;= 1. Because Mathf.Lerp clamps t, the last pass lands
    /// exactly on end. Between passes it waits for the end of each frame.
    /// </summary>
    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 0.5f)
    {
        float _timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - _timeStartedLerping;
            percentageComplete = timeSinceStarted / lerpTime;

            cg.alpha = Mathf.Lerp(start, end, percentageComplete);

            if (percentageComplete >= 1) break;

            yield return new WaitForEndOfFrame();

        }
    }
}
