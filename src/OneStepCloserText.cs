/*
 * Rebuilds the message each time the object is enabled, appending the saved CharacterName
 * preference or a built-in default name when none is stored.
 */
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(Text))]
public class OneStepCloserText : MonoBehaviour
{

    [SerializeField] private Text OneStepCloserTxt;
    


    private void OnEnable()
    {
        OneStepCloserTxt.text = "YOU ARE NOW ONE STEP CLOSER TO SAVE " + PlayerPrefs.GetString("CharacterName", "SAM");
    }



}
