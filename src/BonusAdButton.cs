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
    /// A finished ad pays the bonus once: the canvas then stays hidden until a death re-arms it.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            AudioManager.instance.PlaySound("AdBonusSound");
            MoneyManager.MainCurrency = PlayerPrefs.GetInt("SavedMoney", 0);
            PlayerPrefs.SetInt("SavedMoney", MoneyManager.MainCurrency + BonusCoinAmount);
            MoneyManager.MainCurrency = PlayerPrefs.GetInt("SavedMoney", 0);
            AdSkippedText.SetActive(false);
            FaillToShowAdText.SetActive(false);
            AdCanvasTrigger.StopShowCanvas = false;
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
