using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent(typeof(Button))]

public class BonusAdButton : MonoBehaviour
{
    Button m_Button;
    [SerializeField] GameObject AdSkippedText;//error text if you have skipped ad early
    [SerializeField] GameObject FaillToShowAdText;//error text if the ad could not show
    [SerializeField] OnTriggerShowAdCanvas AdCanvasTrigger;//trigger that shows this bonus ad canvas
    [SerializeField] OnTriggerShowAdCanvasTreasure TreasureCanvasTrigger;//or the treasure's trigger, when this is the treasure's canvas
    [SerializeField] int BonusCoinAmount = 50;//coins the player gets for watching the whole ad

    void Start()
    {
        m_Button = GetComponent<Button>();
        if (m_Button)
        {
            m_Button.onClick.AddListener(ShowAd);
        }
    }

    //show ads
    void ShowAd()
    {
        if (Advertisement.IsReady("fullscreenimagead"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("fullscreenimagead", options);
        }
        else
        {
            FaillToShowAdText.SetActive(true);
        }
    }

    /// <summary>
    /// A finished ad pays the bonus once: the canvas then stays hidden (a death re-arms the level's canvas, not the treasure's).
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            AudioManager.instance.PlaySound("AdBonusSound");
            PlayerPrefs.SetInt("SavedMoney", PlayerPrefs.GetInt("SavedMoney", 0) + BonusCoinAmount);
            MoneyManager.MainCurrency += BonusCoinAmount;
            AdSkippedText.SetActive(false);
            FaillToShowAdText.SetActive(false);
            if (AdCanvasTrigger) AdCanvasTrigger.StopShowCanvas = false;
            if (TreasureCanvasTrigger) TreasureCanvasTrigger.StopShowCanvas = false;
        }
        else if (result == ShowResult.Skipped)
        {
            AdSkippedText.SetActive(true);
        }
        else if (result == ShowResult.Failed)
        {
            FaillToShowAdText.SetActive(true);
        }
    }
}
