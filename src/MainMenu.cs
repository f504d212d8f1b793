/*
 * Starts the main menu theme on Start and, on quit, plays the button sound before calling
 * Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    // This is for Load Scene
    public SceneFader sceneFader;

    private void Start() 
    {
        AudioManager.instance.PlaySound("MainMenuThemeSong");
    }

    public void QuitGame()
    {
       AudioManager.instance.PlaySound("MenuButton");
        Application.Quit();
    }

}
