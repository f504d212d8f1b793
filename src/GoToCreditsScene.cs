using UnityEngine;

public class GoToCreditsScene : MonoBehaviour
{
    [SerializeField] private SceneFader sceneFader;
    private bool Executer = true;

    public void LoadCreditScene()
    {
        if (Executer == true)
        {
            AudioManager.instance.PlaySound("MenuButton");
            sceneFader.FadeTo("Credits");
            Executer = false;
        }
    }
}
