using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent(typeof(Button))]

public class CoinRewardButton : MonoBehaviour
{    
    Text coinrewardTimer;//coin reward timer text on chest button
    Button chestButton;//coin reward button
    ulong lastReward;//last time you claimed coin reward
    Button m_Button;
    [SerializeField] GameObject NoConncetionText;//error text no connection
    [SerializeField] GameObject ADGeneratingText;//error text as generatiing
    [SerializeField] GameObject AdSkippedText;//error text if you have skipped ad early
    [SerializeField] GameObject RewardScreenUI;//reward screen
    [SerializeField] GameObject MainMenuUI;//main menu ui
    int RewardCoinBonusAmount = 50;//amount of extra coins player gets for free if they click the coin reward button
    /// <summary>
    /// 18,000,000 ms is 5 h between rewards.
    /// </summary>
    float msToWait = 18000000;//5h ms to wait cooldown for coin reward(ad)

    // Start is called before the first frame update
    void Start()
    {
        m_Button = GetComponent<Button>();
        chestButton = GetComponent<Button>();
        // Stored as a tick-count string. The "0" default means the reward is ready on first run.
        lastReward = ulong.Parse(PlayerPrefs.GetString("LastCoinReward", "0"));
        coinrewardTimer = GetComponentInChildren<Text>();
        // IsCoinRewardReady writes to coinrewardTimer, so the text must be looked up before this
        // check.
        if (!IsCoinRewardReady())
        {
            chestButton.interactable = false;
        }
        if (m_Button)
        {
            
            m_Button.onClick.AddListener(ShowAd);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!chestButton.IsInteractable())
        {
            if (IsCoinRewardReady())
            {
                chestButton.interactable = true;
            }
            else
            {
                // m is converted to float in the subtraction below, so secondsLeft goes negative
                // once the wait is over instead of wrapping.
                ulong diff = ((ulong)DateTime.Now.Ticks) - lastReward;
                ulong m = diff / TimeSpan.TicksPerMillisecond;
                float secondsLeft = (msToWait - m) / 1000.0f;//calculate the time a player has to wait until they can claim the reward
                string r = "";
                // Example: secondsLeft 9015.4 gives "2h ", leaves 1815.4, then "30m " and "15s ".
                r += ((int)secondsLeft / 3600).ToString() + "h ";//h
                secondsLeft -= ((int)secondsLeft / 3600) * 3600;
                r += ((int)secondsLeft / 60).ToString("00") + "m ";//m
                r += (secondsLeft % 60).ToString("00") + "s ";//s
                coinrewardTimer.text = r;
            }
            
        }
    }

    //show ads
    void ShowAd()
    {
        if (Advertisement.IsReady("fullscreenimagead")) 
        {
            // HandleShowResult runs when the ad ends, whatever the result.
            ShowOptions options = new ShowOptions 
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("fullscreenimagead", options);
        }
        else
        {
            failToShowAllAds();
        }
    }

    void HandleShowResult(ShowResult result)
    {
       
        // Coins are added to the saved "SavedMoney" value after MoneyManager.MainCurrency is
        // synced from it.
        if (result == ShowResult.Finished)
        {
            AudioManager.instance.PlaySound("AdBonusSound");
            MainMenuUI.SetActive(false);
            RewardScreenUI.SetActive(true);
            MoneyManager.MainCurrency = PlayerPrefs.GetInt("SavedMoney");
            PlayerPrefs.SetInt("SavedMoney", MoneyManager.MainCurrency + RewardCoinBonusAmount);
           
        }
        else if (result == ShowResult.Skipped)
        {
            AdSkippedText.SetActive(true);
        }
        else if (result == ShowResult.Failed)
        {
            // A failure while online shows the ad-generating text; offline shows the no-connection
            // text.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                AudioManager.instance.PlaySound("FailPurchaseButton");
                ADGeneratingText.SetActive(true);
            }
            else
            {
                AudioManager.instance.PlaySound("FailPurchaseButton");
                NoConncetionText.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts the 5 h cooldown when an ad is ready, before its result is known. A skipped or failed
    /// ad still uses up the wait.
    /// </summary>
    public void ChestClick()
    {
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            AudioManager.instance.PlaySound("MenuButton");
            // DateTime.Now is local clock time, so changing the device clock changes the remaining
            // wait.
            lastReward = (ulong)DateTime.Now.Ticks;
            PlayerPrefs.SetString("LastCoinReward", lastReward.ToString());
            chestButton.interactable = false;
        }
    }

    /// <summary>
    /// True only once the 5 h wait has passed, and then it also clears the timer text.
    /// </summary>
    bool IsCoinRewardReady()
    {
        ulong diff = ((ulong)DateTime.Now.Ticks) - lastReward;
        ulong m = diff / TimeSpan.TicksPerMillisecond;
        float secondsLeft = (msToWait - m) / 1000.0f;
        if (secondsLeft < 0)
        {
            coinrewardTimer.text = string.Empty;
            return true;
        }
        return false;
    }

    void failToShowAllAds()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AudioManager.instance.PlaySound("FailPurchaseButton");
            ADGeneratingText.SetActive(true);
        }
        else
        {
            AudioManager.instance.PlaySound("FailPurchaseButton");
            NoConncetionText.SetActive(true);
        }
    }
}
