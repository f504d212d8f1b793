/*
 * Plays the menu click and fades to the Credits scene on the first call only; clearing canExecute
 * makes later calls do nothing.
 */
using UnityEngine;

public class GoToCreditsScene : MonoBehaviour
{
    [SerializeField] private SceneFader sceneFader;
    private bool canExecute = true;

    public void LoadCreditScene()
    {
        if (canExecute == true)
        {
            AudioManager.instance.PlaySound("MenuButton");
            sceneFader.FadeTo("Credits");
            canExecute = false;
        }
    }
}
