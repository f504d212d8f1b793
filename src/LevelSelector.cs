/*
 * Level select menu that locks level buttons past the saved progress and loads the chosen level
 * through the loading screen. The very first selection goes to the Tutorial scene instead and
 * clears the tutorial flag. canExecute lets each menu instance start at most one load.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour
{
    [SerializeField]
    private Button[] levelButtons;

    [SerializeField]
    private string prefabToLoad;

    public SceneFader fader;
    bool canExecute = true;
   
    private void Start()
    {
        // levelReached counts from 1, so with 3 saved, buttons at indices 0 to 2 stay enabled and
        // index 3 onward is disabled. Buttons are only ever disabled here.
        int levelReached = PlayerPrefs.GetInt("levelReached", 1);
        for (int i = 0; i < levelButtons.Length; i++)
        {
            if (i + 1 > levelReached)
            {
                levelButtons[i].interactable = false;

            }
        }
        
    }

    public void Select(string levelName)
    {
        // The flag defaults to 1, so a player with no saved value gets the tutorial whatever level
        // was picked.
        if (PlayerPrefs.GetInt("FIRTSTIMETUTORIAL", 1) == 1)
        {
            // After one load starts, later calls on this instance return without doing anything.
            if (canExecute == true)
            {
                AudioManager.instance.PlaySound("MenuButton");
                LO_LoadingScreen.prefabName = prefabToLoad;
                LO_LoadingScreen.LoadScene("Tutorial");
                PlayerPrefs.SetInt("FIRTSTIMETUTORIAL", 0);
                canExecute = false;
                
            }
            else
            {
                return;
            }

        }
        else
        {
            if (canExecute == true)
            {
                AudioManager.instance.PlaySound("MenuButton");
                LO_LoadingScreen.prefabName = prefabToLoad;
                LO_LoadingScreen.LoadScene(levelName);
                canExecute = false;
               
            }
            else
            {
                return;
            }

        }
        
    }
    
}
