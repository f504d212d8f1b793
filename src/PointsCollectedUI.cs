/*
 * Counts the level's collected money up on this object's Text and offers an ad that doubles it.
 * Enabling starts the count-up coroutine. Update keeps the ad button and the no-internet notice in
 * step with connectivity until a reward is taken. ShowAd plays a full-screen ad. On completion its
 * callback doubles MoneyManager.Money, saves the total to PlayerPrefs and restarts the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PointsCollectedUI : MonoBehaviour
{
    /// <summary>
    /// Keeps the first instance. Any later instance destroys its own GameObject in Awake.
    /// </summary>
    public static PointsCollectedUI instance;

    Text pointText;

    /// <summary>
    /// Static, so the displayed count is shared across instances and restarts from 0 on every
    /// AnimateText run.
    /// </summary>
    public static int point;
    bool interactable;
    [SerializeField] private Button _button;
    [SerializeField] private GameObject NoInternetText;
    [SerializeField] private GameObject VideoSkippedText;
    [SerializeField] private GameObject FaillToShowAdText;
    bool rewardCollected;
    int collectedAmt;
    int RewardVideoBonusAmount = 2;

    private void Awake()
    {
        if (instance != null)
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            instance = this;
        }

        pointText = GetComponent<Text>();
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        StartCoroutine(AnimateText());
    }

    void Update()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Once rewardCollected is true, Update no longer touches the button, so it stays
            // non-interactable.
            if (rewardCollected == false)
            {
                NoInternetText.SetActive(false);
                _button.interactable = true;
            }
            
        }
        else
        {
            if (rewardCollected == false)
            {
                NoInternetText.SetActive(true);
                FaillToShowAdText.SetActive(false);
                VideoSkippedText.SetActive(false);
                _button.interactable = false;
            }

            
        }
    }

    IEnumerator AnimateText()
    {
        pointText.text = "0";
        point = 0;

        yield return new WaitForSeconds(0.7f);

        // If Money is 0 or negative the loop never runs and the text stays at 0.
        while (point < MoneyManager.Money)
        {
            point++;
            pointText.text = point.ToString();
            // A wait this short resumes on the next frame, so the count rises by one per frame.
            // For example, 120 at 60 fps takes about 2 s after the 0.7 s pause.
            yield return new WaitForSeconds(0.0000000001f);
        }
    }

    public void ShowAd()
    {
        AudioManager.instance.PlaySound("MenuButton");
        // If the placement is not ready, only the failure text appears and no callback runs.
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultFullScreenImageAd;
            Advertisement.Show("fullscreenimagead", options);
        }
        else
        {
            failToShowAllAds();
        }
    }

    private void HandleShowResultFullScreenImageAd(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            AudioManager.instance.PlaySound("AdBonusSound");
            collectedAmt = MoneyManager.Money;
            // Example: Money 30 and MainCurrency 100 give collectedAmt 30 and Money 60, then
            // SavedMoney and MainCurrency both become 130.
            MoneyManager.Money *= RewardVideoBonusAmount;
            StartCoroutine(AnimateText());
            PlayerPrefs.SetInt("SavedMoney", collectedAmt + MoneyManager.MainCurrency);
            MoneyManager.MainCurrency = PlayerPrefs.GetInt("SavedMoney", 0);
            rewardCollected = true;
            _button.interactable = false;
            VideoSkippedText.SetActive(false);
            FaillToShowAdText.SetActive(false);
        }
        else if (result == ShowResult.Skipped)
        {
            VideoSkippedText.SetActive(true);
        }
        else if (result == ShowResult.Failed)
        {
            FaillToShowAdText.SetActive(true);
        }
    }

    void failToShowAllAds()
    {
        
        FaillToShowAdText.SetActive(true);
    }
}
