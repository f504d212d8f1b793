using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using static MenuJobsTests;
using static UnityEngine.StandIn;
using static Xunit.Assert;
using Object = UnityEngine.Object;

public class RewardJobsTests : Fresh
{
	// The timed chest button; the scene wires its click to ChestClick too.
	static Button CoinChest(Transform c, double hoursAgo)
	{
		// The last claim is kept as a DateTime tick count in a string, and a negative hoursAgo
		// writes "0" so the chest is ready at once. The wait is five hours, so 4.89 hours ago
		// leaves 0.11 h, about 6.6 minutes, which shows as "0h 06m".
		PlayerPrefs.SetString("LastCoinReward", hoursAgo < 0 ? "0" : (DateTime.Now.Ticks - TimeSpan.FromHours(hoursAgo).Ticks).ToString());
		GameObject go = Mk("Chest", c);
		var b = Host.Add<Button>(go);
		Host.Add<Text>(Mk("Timer", go.transform));
		// ChestClick switches the Reward and MainMenu objects passed here. After a paid reward the
		// test expects Reward shown and MainMenu hidden.
		b.onClick.AddListener(Host.Add<CoinRewardButton>(go, "NoConncetionText", Txt(c, "NoNet"), "ADGeneratingText", Txt(c, "Generating"),
			"AdSkippedText", Txt(c, "Skipped"), "RewardScreenUI", Txt(c, "Reward"), "MainMenuUI", Mk("MainMenu", c)).ChestClick);
		// Loading and one Step let the button read the stored time, so its interactable state and
		// timer text are current before a caller checks them.
		Host.Load();
		Step();
		return b;
	}

	[Fact]
	public void Job27_RewardedAds()
	{
		Audio("AdBonusCanvasShow");
		// SavedMoney starts at 40. Doubling adds the 10 level coins (50), then the menu double,
		// the chest, the bonus ad and the treasure ad each add 50 (100, 150, 200, 250).
		PlayerPrefs.SetInt("SavedMoney", 40);
		MoneyManager.MainCurrency = 40;
		MoneyManager.Money = 10;
		Transform c = Mk("Canvas").transform;
		GameObject points = Mk("Points", c);
		var count = Host.Add<Text>(points);
		Button twice = Host.Add<Button>(Mk("Twice", c)), menuDouble = Host.Add<Button>(Mk("Double", c));
		var collected = Host.Add<PointsCollectedUI>(points, "_button", twice, "NoInternetText", Txt(c, "Offline"),
			"VideoSkippedText", Txt(c, "Skipped"), "FaillToShowAdText", Txt(c, "Failed"));
		Host.Add<DoubleCoinRewardButtonMenu>(menuDouble.gameObject, "DoubleCoin_Button", menuDouble, "text100", Mk("100", c), "text200", Txt(c, "200"),
			"NoConncetionText", Txt(c, "NoNet"), "ADGeneratingTextt", Txt(c, "Generating"), "AdSkippedText", Txt(c, "Skipped"));
		Button chest = CoinChest(c, -1);

		// Level complete: coins count up, an ad doubles them.
		RunFor(1f);
		Equal("10", count.text);
		collected.ShowAd();
		RunFor(1.2f);
		True(count.text == "20" && !twice.interactable && PlayerPrefs.GetInt("SavedMoney") == 50);

		// Menu: double-coin ad and timed chest, 50 coins each.
		menuDouble.onClick.Invoke();
		// After its ad, the menu double button shows its 200 text and locks itself. The chest,
		// seeded with "0", stays ready.
		True(PlayerPrefs.GetInt("SavedMoney") == 100 && On(c, "200") && !menuDouble.interactable && chest.interactable);
		chest.onClick.Invoke();
		True(PlayerPrefs.GetInt("SavedMoney") == 150 && On(c, "Reward") && !On(c, "MainMenu"));
		// The chest only locks on the next frame. Its timer reads 5h 00m or 4h 59m depending on
		// whether a minute ticks over between claim and Step.
		Step();
		False(chest.interactable);
		Matches("^(5h 00m|4h 59m) ", chest.GetComponentInChildren<Text>().text);

		// Level: bonus-ad zone; treasure zone offers an ad once the chest is open.
		GameObject player = Host.Make("Player", Vector3.zero, null, "Player"), zone = Mk("AdZone"), bonus = Mk("BonusAd", c), box = Mk("Chest"), treasure = Mk("Treasure");
		// A non-trigger box on the Player-tagged object is the collider handed to the zones'
		// OnTriggerStay2D calls.
		Collider2D body = Host.Box(player, 1, 1, false);
		var adZone = Host.Add<OnTriggerShowAdCanvas>(zone, "AdCanvas", Txt(c, "AdCanvas"), "NoNetworkAdCanvas", Txt(c, "NoNetCanvas"));
		var bonusButton = Host.Add<Button>(bonus);
		// The zone and its button refer to each other, so the button's reference goes into the
		// zone after both exist.
		SetField(adZone, "AdButtonScpt", Host.Add<BonusAdButton>(bonus, "AdSkippedText", Txt(c, "S"), "FaillToShowAdText", Txt(c, "F"), "AdCanvasTrigger", adZone));
		var lid = Host.Add<Animator>(box);
		var chestBox = Host.Add<Chest>(box, "anim", lid, "ActionButton", Mk("Action", c));
		GameObject treasureAd = Txt(c, "TreasureAd"), treasureBonus = Mk("TreasureBonus", treasureAd.transform);
		var treasureZone = Host.Add<OnTriggerShowAdCanvasTreasure>(treasure, "AdCanvas", treasureAd, "NoNetworkAdCanvas", Txt(c, "TreasureNoNet"), "_chest", chestBox);
		Host.Add<Button>(treasureBonus);
		// The treasure's bonus button reports to TreasureCanvasTrigger instead of AdCanvasTrigger,
		// so its payout closes the treasure canvas.
		Host.Add<BonusAdButton>(treasureBonus, "AdSkippedText", Txt(c, "S"), "FaillToShowAdText", Txt(c, "F"), "TreasureCanvasTrigger", treasureZone);
		// A second Load starts the components added after the first one.
		Host.Load();
		Step();
		Host.Enter(player, zone);
		zone.SendMessage("OnTriggerStay2D", body);
		True(On(c, "AdCanvas") && Sound("AdBonusCanvasShow").playCount == 1);
		bonusButton.onClick.Invoke();
		Step();
		True(PlayerPrefs.GetInt("SavedMoney") == 200 && MoneyManager.MainCurrency == 150 && !On(c, "AdCanvas"));

		// The treasure zone offers no ad while the chest is still shut.
		treasure.SendMessage("OnTriggerStay2D", body);
		False(On(c, "TreasureAd"));
		Host.Enter(player, box);
		True(On(c, "Action"));
		// Pressing Action while inside the chest's zone opens the lid, raises Money to 120 and
		// hides the action prompt.
		CrossPlatformInputManager.SetButtonDown("Action");
		Step();
		True(MoneyManager.Money == 120 && lid.GetBool("Open") && !On(c, "Action"));
		treasure.SendMessage("OnTriggerStay2D", body);
		True(On(c, "TreasureAd"));

		// The treasure's ad pays once; its canvas then stays hidden.
		Step();
		treasureBonus.GetComponent<Button>().onClick.Invoke();
		Step();
		// Staying in the zone again after the payout must not bring the treasure canvas back.
		treasure.SendMessage("OnTriggerStay2D", body);
		True(PlayerPrefs.GetInt("SavedMoney") == 250 && !On(c, "TreasureAd"));
		Empty(exceptions);
	}

	[Fact]
	public void Job27_BonusAdInALaterLevelIsSavedOnce()
	{
		Level level = Level.Build("AdBonusSound");
		Step();
		Host.Enter(level.player, level.coin.transform.GetChild(0).gameObject);
		Host.Enter(level.player, level.levelEnd);
		// The level coin is banked at the level end, so 10 is saved.
		Equal(10, PlayerPrefs.GetInt("SavedMoney"));

		// The next level: a 35-coin bonus ad, no coin taken, the level end.
		SceneManager.LoadScene("Level2");
		Step();
		Transform c = Mk("AdCanvas").transform;
		var bonus = Host.Add<Button>(Mk("BonusAd", c));
		// BonusCoinAmount overrides the bonus to 35. The ad canvas itself is the zone's AdCanvas.
		Host.Add<BonusAdButton>(bonus.gameObject, "AdSkippedText", Txt(c, "S"), "FaillToShowAdText", Txt(c, "F"), "BonusCoinAmount", 35,
			"AdCanvasTrigger", Host.Add<OnTriggerShowAdCanvas>(Mk("AdZone"), "AdCanvas", c.gameObject, "NoNetworkAdCanvas", Txt(c, "NoNet")));
		level = Level.Build();
		Step();
		bonus.onClick.Invoke();
		Host.Enter(level.player, level.levelEnd);
		// 10 from the first level plus the 35 bonus gives 45. A second save of the bonus at the
		// level end would show 80.
		Equal(45, PlayerPrefs.GetInt("SavedMoney"));
		Empty(exceptions);
	}

	[Fact]
	public void Job27_CoinRewardWaitsFiveHoursSkippedOrFailedAdPaysNothing()
	{
		Audio();
		Button waiting = CoinChest(Mk("A").transform, 4.89);
		False(waiting.interactable);
		StartsWith("0h 06m", waiting.GetComponentInChildren<Text>().text);

		Transform c = Mk("B").transform;
		// 5.1 hours exceeds the five-hour wait, so the chest is ready and its timer text is empty.
		Button ready = CoinChest(c, 5.1);
		True(ready.interactable && ready.GetComponentInChildren<Text>().text == "");
		Advertisement.nextResult = ShowResult.Skipped;
		ready.onClick.Invoke();
		True(On(c, "Skipped") && !ready.interactable);
		// A failed ad with no network shows the NoNet text, not the reward. SavedMoney stays at
		// its default 0 because it was never set.
		Application.internetReachability = NetworkReachability.NotReachable;
		Advertisement.nextResult = ShowResult.Failed;
		ready.onClick.Invoke();
		True(On(c, "NoNet") && !On(c, "Reward") && PlayerPrefs.GetInt("SavedMoney") == 0);
		Empty(exceptions);
	}

	// Store scene: upgrade and store menus, texts, manager, start-up.
	static IapButton Store(out Transform c)
	{
		GameObject store = Mk("Store");
		c = store.transform;
		var text = Host.Add<GettingTxtAndDisplayTextForIAP>(store, "UpgrdMenu", Mk("Upgrades", c), "StoreMenu", Mk("Shop", c));
		// Each message exists once for the upgrade menu and once for the store menu. Which copy
		// appears depends on which menu is active.
		foreach (string t in new[] { "PurechaseSuccessText", "StoreMenuPurechaseSuccessText", "NoConnectionText", "StoreMenuNoConnectionText", "PurchaseFailText", "StorMenuPurchaseFailText" })
			SetField(text, t, Txt(c, t));
		Host.Add<IapManager>(store, "DisplayText", text);
		Host.Add<InitializeAD>(Mk("Init"), "ConnectinToServerText", Txt(c, "Connecting"));
		Host.Load();
		return store.AddComponent<IapButton>();
	}

	[Fact]
	public void Job28_InAppStore()
	{
		IapButton buy = Store(out Transform c);
		False(On(c, "Connecting"));
		// With Shop hidden, a failed purchase reports on the upgrade menu's fail text.
		c.Find("Shop").gameObject.SetActive(false);
		buy.BuyHealth1();
		True(On(c, "PurchaseFailText") && !On(c, "PurechaseSuccessText"));
		c.Find("Upgrades").gameObject.SetActive(false);
		c.Find("Shop").gameObject.SetActive(true);
		buy.BuyCoinBag3();
		True(On(c, "StorMenuPurchaseFailText"));
		// Without a network, the store menu's no-connection text shows, and nothing is granted in
		// money, health or ability.
		Application.internetReachability = NetworkReachability.NotReachable;
		buy.BuyDashAbility();
		True(On(c, "StoreMenuNoConnectionText"));
		Equal(0, PlayerPrefs.GetInt("SavedMoney") + PlayerPrefs.GetInt("SavedHealth") + PlayerPrefs.GetInt("SavedAbility"));
		GameObject init = Object.FindObjectOfType<InitializeAD>().gameObject;
		// Disabling and re-enabling InitializeAD brings the Connecting text back, so it reacts to
		// being enabled and not only to the first load.
		init.SetActive(false);
		init.SetActive(true);
		True(On(c, "Connecting"));
		Empty(exceptions);
	}

	[Fact]
	public void Job28_PaidPurchasesGrantTheirUpgradeAndCoins()
	{
		Store(out Transform c);
		PlayerPrefs.SetInt("SavedMoney", 40);
		MoneyManager.MainCurrency = 40;
		// Only coinbag500 is consumable. It adds 500 to the 40 start, giving 540 both saved and in
		// MainCurrency.
		foreach (string id in new[] { "health2", "health1", "lifestrip", "damage1", "dashability", "coinbag500" })
			IapManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(id, id.StartsWith("coin") ? ProductType.Consumable : ProductType.NonConsumable)));
		True(On(c, "PurechaseSuccessText") && On(c, "StoreMenuPurechaseSuccessText"));
		True(PlayerPrefs.GetInt("SavedMoney") == 540 && MoneyManager.MainCurrency == 540 && PlayerPrefs.GetInt("SavedAbility") == 1);

		// The next level's stats carry the upgrades; health1 after health2 took nothing.
		var stats = Host.Add<PlayerStats>(Mk("GM"));
		Host.Load();
		True(stats.maxHealth == 200 && stats.RemainingLives == 4 && stats.UpgradedDamage == 5);
		Empty(exceptions);
	}
}
