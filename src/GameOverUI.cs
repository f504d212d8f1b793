/*
 * Backs the game-over panel's buttons. Menu fades and loads the menu scene through the loading
 * screen, showing an ad if one is ready. Retry reloads the active scene, and two respawn paths
 * continue from the last checkpoint. The ad path respawns only when the result callback reports
 * Finished, and the coin path spends respawnCost coins and saves the balance. Each respawn path
 * then disables its own button, and OnEnable uses that state and network reachability to pick
 * which respawn button is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOverUI : MonoBehaviour
{
    private bool interactable;
    [SerializeField] private Button _button, Coin_button;

    public SceneFader sceneFader;

    [SerializeField] private GameObject gameOverUI;

    public GoUpWith2ButtonGoingUpObject Scpt;

    public string prefbToLoad;

    [SerializeField] private GameObject VideoSkippedText, FaillToShowAdText, NotEnoughCoins;

    [SerializeField] private string menuSceneName = "Menu";

    private int respawnCost = 100;

    private void OnEnable()
    {
        // Online, the ad button shows unless it was already used, in which case the coin button
        // takes its place. Offline, the coin button shows only if still unused; otherwise
        // visibility is left unchanged.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (_button.interactable == true)
            {
                _button.gameObject.SetActive(true);
                Coin_button.gameObject.SetActive(false);
            }
            else
            {
                _button.gameObject.SetActive(false);
                Coin_button.gameObject.SetActive(true);
            }
        }
        else
        {
            if (Coin_button.interactable == true)
            {
                _button.gameObject.SetActive(false);
                Coin_button.gameObject.SetActive(true);
            }
        }
    }


    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Menu()
    {
        AudioManager.instance.PlaySound("MenuButton");
        sceneFader.StartCoroutine(sceneFader.FadeOutRespawn());
        LO_LoadingScreen.prefabName = prefbToLoad;
        LO_LoadingScreen.LoadScene(menuSceneName);
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            ShowAd();
        }

        AudioManager.instance.StopSound("LevelSong");
        AudioManager.instance.StopSound("BossLevelSong");
    }

    public void Retry()
    {
        AudioManager.instance.PlaySound("MenuButton");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AudioManager.instance.StopSound("LevelSong");
        AudioManager.instance.StopSound("BossLevelSong");
    }

    void ShowAd()
    {
        Advertisement.Show("fullscreenimagead");
    }

    public void SpawnAtLastCheckPointWithAd()
    {
        AudioManager.instance.PlaySound("MenuButton");
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("fullscreenimagead", options);
        }
        else
        {
            failToShowAllAds();
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Skipped and Failed only show a message, leaving gameOverUI active and GameOver
        // unchanged.
        if (result == ShowResult.Finished)
        {
            gameOverUI.SetActive(false);
            GameMaster.gm.GameOver = false;
            GameMaster.gm.StartCoroutine(GameMaster.gm.RespawPlayer());
            _button.interactable = false;
            if (Scpt != null)
            {
                // If an elevator script is linked, Boo clears its move flag 4 seconds after the
                // respawn coroutine starts.
                Invoke("Boo", 4);
            }
        }
        else if (result == ShowResult.Skipped)
        {
            VideoSkippedText.SetActive(true);
        }
        else if (result == ShowResult.Failed)
        {
            AudioManager.instance.PlaySound("FailPurchaseButton");
            FaillToShowAdText.SetActive(true);
        }
    }

    public void SpawnAtLastCheckPointWithCoin()
    {
        // The balance is checked before anything is deducted. With 100 coins the respawn goes
        // ahead and leaves 0; with 99 it plays NoMoney and returns with nothing changed.
        if (MoneyManager.MainCurrency < respawnCost)
        {
            AudioManager.instance.PlaySound("NoMoney");
            NotEnoughCoins.SetActive(true);
            return;
        }
        GameMaster.gm.GameOver = false;
        MoneyManager.MainCurrency -= respawnCost;
        // The new balance is written to PlayerPrefs straight after the deduction so it persists.
        PlayerPrefs.SetInt("SavedMoney", MoneyManager.MainCurrency);
        AudioManager.instance.PlaySound("Money");
        gameOverUI.SetActive(false);
        GameMaster.gm.StartCoroutine(GameMaster.gm.RespawPlayer());
        if (Scpt != null)
        {
            Invoke("Boo", 4);
        }
        Coin_button.interactable = false;
    }

    void Boo()
    {
        Scpt.move = false;
    }

    void failToShowAllAds()
    {
        AudioManager.instance.PlaySound("FailPurchaseButton");
        FaillToShowAdText.SetActive(true);
    }
}
