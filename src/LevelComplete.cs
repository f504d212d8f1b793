/*
 * The first time the player enters this trigger, it hides the touch buttons and HUD objects, saves
 * the combined money and raises the highest level reached. It then shows the level-complete UI,
 * and canExecute stops it from running again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
    int levelToUnlock;

    [SerializeField] private Button leftB;
    [SerializeField] private Button RightB;
    [SerializeField] private Button JumpB;
    [SerializeField] private Button DashB;
    [SerializeField] private Button AttackB;
    [SerializeField] private Button pauseB;

    [SerializeField] private GameObject completeLevelUI;
    [SerializeField] private GameObject StId;
    [SerializeField] private GameObject livcon;
    private bool canExecute = true;
    private bool Saav;

    void OnEnable()
    {

        // The level recorded is this scene's own build index, read when the component is enabled.
        levelToUnlock = SceneManager.GetActiveScene().buildIndex;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player"&&canExecute)
        {

            leftB.image.enabled = false;
            RightB.image.enabled = false;
            JumpB.image.enabled = false;
            DashB.image.enabled = false;
            AttackB.image.enabled = false;
            pauseB.image.enabled = false;

            StId.SetActive(false);
            livcon.SetActive(false);
            PlayerPrefs.SetInt("SavedMoney", MoneyManager.Money + MoneyManager.MainCurrency);
            LevelUnlock();
            completeLevelUI.SetActive(true);

            canExecute = false;
        }
    }

    void LevelUnlock()
    {
        // Only ever raises the stored value, which defaults to 1: scene index 3 over a stored 2
        // writes 3, but index 1 never writes.
        if (levelToUnlock > PlayerPrefs.GetInt("levelReached", 1))
        {
            PlayerPrefs.SetInt("levelReached", levelToUnlock);
        }
    }
}
