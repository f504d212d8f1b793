/*
 * Toggles the pause menu from the Pause input and offers resume, retry and return to menu. Pausing
 * hides the on-screen control buttons, shows the menu, stops time and may show an ad. The other
 * actions undo this by restoring time scale 1 and clearing the static GameIsPaused flag, which
 * outlives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;

public class PauseMenu : MonoBehaviour
{
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;
    public SceneFader sceneFader;
    [SerializeField] Image Imgg;
    [SerializeField] Button leftBB, RightBB, JumpBB, DashBB, AttackBB, pauseBB;
    [SerializeField] string prefabToLoad;
    [SerializeField] string menuSceneName = "Menu";

    void Update()
    {
        if (CrossPlatformInputManager.GetButtonDown ("Pause")) 
        {
            // The Pause input is ignored while Imgg has any visible alpha.
            if (Imgg.color.a > 0)
            {
                return; 
            }
            if(GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }
    public void Resume()
    {
        AudioManager.instance.PlaySound("MenuButton");
        leftBB.image.enabled = true;
        RightBB.image.enabled = true;
        JumpBB.image.enabled = true;
        DashBB.image.enabled = true;
        AttackBB.image.enabled = true;
        pauseBB.image.enabled = true;
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    void Pause()
    {
        AudioManager.instance.PlaySound("MenuButton");

        //play ads
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            ShowAd();
        }



        leftBB.image.enabled = false;
        RightBB.image.enabled = false;
        JumpBB.image.enabled = false;
        DashBB.image.enabled = false;
        AttackBB.image.enabled = false;
        pauseBB.image.enabled = false;

        pauseMenuUI.SetActive(true);

        // A time scale of 0 halts deltaTime-driven movement and physics, but Update still runs, so
        // the Pause input can still resume.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void Retry()
    {
        AudioManager.instance.PlaySound("MenuButton");

        // The reload takes effect on a later frame, so the resets below still run and carry into
        // the reloaded scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        
        AudioManager.instance.StopSound("LevelSong");
        AudioManager.instance.StopSound("BossLevelSong");
        
    }

    public void LoadMenu()
    {
        AudioManager.instance.PlaySound("MenuButton");
        Time.timeScale = 1f;
        GameIsPaused = false;
        sceneFader.StartCoroutine(sceneFader.FadeOutRespawn());
        // The prefab name is set before LoadScene so it is already in place when loading begins.
        LO_LoadingScreen.prefabName = prefabToLoad;
        LO_LoadingScreen.LoadScene(menuSceneName);

        AudioManager.instance.StopSound("LevelSong");
        AudioManager.instance.StopSound("BossLevelSong");
    }

    void ShowAd()
    {
        Advertisement.Show("fullscreenimagead");
    }
}
