/*
 * Menu button that plays a full-screen ad and, when the ad is watched to the end, adds a coin
 * bonus to the saved money and then disables itself. A click or the DoubleCoinReward input both
 * lead to ShowAd. The ad service reports back through HandleShowResult, which picks the message
 * object to show.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class DoubleCoinRewardButtonMenu : MonoBehaviour
{
	[SerializeField]
	private Button DoubleCoin_Button;

	[SerializeField]
	private GameObject text100, text200, NoConncetionText, ADGeneratingTextt, AdSkippedText;

	/// <summary>
	/// Added to the saved balance once per finished ad, so a saved 120 becomes 170.
	/// </summary>
	int DoubleRewardCoinBonusAmount = 50;

	/// <summary>
	/// Each time the menu is enabled, the button is re-armed and the first text is shown again, so
	/// the bonus can be earned once per showing.
	/// </summary>
	void OnEnable()
	{
		//Make it interactable
		DoubleCoin_Button.interactable = true;
		text100.SetActive(true);
		text200.SetActive(false);

	}

	void Start()
	{

		if (DoubleCoin_Button)
			DoubleCoin_Button.onClick.AddListener(ShowAd);



	}

	void Update()
	{
		// Checking interactable stops this input from claiming the bonus again after it was
		// granted.
		if (DoubleCoin_Button.interactable && CrossPlatformInputManager.GetButtonDown("DoubleCoinReward"))
		{
			ShowAd();
		}
	}
	// Show full screen ad
	void ShowAd()
	{

		if (Advertisement.IsReady("fullscreenimagead"))
		{
			ShowOptions options = new ShowOptions();
			// The outcome of the ad arrives later through HandleShowResult, not as a return value.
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
		if (result == ShowResult.Finished)
		{
			AudioManager.instance.PlaySound("AdBonusSound");
			text100.SetActive(false);
			text200.SetActive(true);
			// The saved balance is reloaded before adding, so the sum starts from PlayerPrefs
			// rather than from what MainCurrency held.
			MoneyManager.MainCurrency = PlayerPrefs.GetInt("SavedMoney", 0);
			PlayerPrefs.SetInt("SavedMoney", MoneyManager.MainCurrency + DoubleRewardCoinBonusAmount);
			DoubleCoin_Button.interactable = false;
		}

		else if (result == ShowResult.Skipped)
		{
			AdSkippedText.SetActive(true);
		}
		else if (result == ShowResult.Failed)
		{
			// A failed ad shows the generating message when the device is online and the
			// no-connection message when it is offline.
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				AudioManager.instance.PlaySound("FailPurchaseButton");
				ADGeneratingTextt.SetActive(true);
			}
			else
			{
				AudioManager.instance.PlaySound("FailPurchaseButton");
				NoConncetionText.SetActive(true);
			}
		}
	}
	void failToShowAllAds()
	{
		AudioManager.instance.PlaySound("FailPurchaseButton");
		NoConncetionText.SetActive(true);
	}
}
