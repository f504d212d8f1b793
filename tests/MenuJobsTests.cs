/*
 * Drives the menu-side scripts through short scripted scenes: coin saving, level completion and
 * level select with loading screens, pause, game over, sound settings, hero choice, the ending and
 * credits, camera follow and clamps, and the main menu. Each test builds objects with the Host
 * helpers and sets private fields from name–value pairs. It calls Host.Load, advances time with
 * Step or RunFor, and then checks PlayerPrefs, the active scene, UI active flags and sound play
 * counts. The static builders (Screen, Pausable, Dead, Settings, Hero, Clamp) hold the fixtures
 * that several tests share. Most tests end by asserting that no exceptions were recorded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using static UnityEngine.StandIn;
using static Xunit.Assert;

public class MenuJobsTests : Fresh
{
	internal static GameObject Mk(string name, Transform parent = null) { return Host.Make(name, Vector3.zero, parent); }
	/// <summary>
	/// Creates the child already inactive, so a later On check proves that the code under test
	/// switched it on.
	/// </summary>
	internal static GameObject Txt(Transform parent, string name) { GameObject go = Mk(name, parent); go.SetActive(false); return go; }
	/// <summary>
	/// Finds only a direct child by name and reports its own active flag, not whether it is active
	/// in the hierarchy; a missing child name throws at the gameObject access.
	/// </summary>
	internal static bool On(Component c, string child) { return c.transform.Find(child).gameObject.activeSelf; }
	internal static void Audio(params string[] names) { Level.Audio(names); }
	/// <summary>
	/// Steps one frame after setting the button, so an Update can read the press before the
	/// assertions run.
	/// </summary>
	static void Tap(string button) { CrossPlatformInputManager.SetButtonDown(button); Step(); }
	static string Scene() { return SceneManager.GetActiveScene().name; }

	// Loading-screen prefab under Resources.
	static void Screen(string name, bool pressAnyKey = false)
	{
		GameObject p = Host.Prefab(name), radial = Mk("Radial", p.transform);
		var bar = Host.Add<Slider>(Mk("Bar", p.transform));
		// The radial slider gets the bar as its baseSlider; Job24 checks that its fill moves while
		// the bar's value is still below one.
		Host.Add<LO_RadialSlider>(radial, "sliderImage", Host.Add<Image>(radial), "baseSlider", bar);
		if (pressAnyKey)
		{
			GameObject key = Mk("PressAnyKey", p.transform);
			// The Animator goes on the prefab root, which is why Job24 reads the fade state from
			// the loading screen object itself.
			Host.Add<LO_PressAnyKey>(key, "scriptObject", key, "animatorComponent", Host.Add<Animator>(p));
		}
		Host.Add<LO_LoadingScreen>(p, "progressBar", bar);
		Resources.Add(name, p);
	}

	[Fact]
	public void Job23_Coins()
	{
		// Seeds the saved total before the level builds, so MainCurrency starts at 40 and the
		// pickup adds only to Money.
		PlayerPrefs.SetInt("SavedMoney", 40);
		Level level = Level.Build();
		Step();
		GameObject pickup = level.coin.transform.GetChild(0).gameObject;
		// Entering the same pickup twice must still count once: Money 10, one pickup sound, and
		// the whole coin object gone.
		Host.Enter(level.player, pickup);
		Host.Enter(level.player, pickup);
		Step();
		True(MoneyManager.Money == 10 && MoneyManager.MainCurrency == 40 && level.coin == null);
		Equal(1, Sound("MoneyPickUp").playCount);
		Equal("COINS: 10", Object.FindObjectOfType<MoneyCounterUI>().GetComponent<Text>().text);

		// The next scene's manager goes; the first stays.
		MoneyManager first = MoneyManager.instance;
		SceneManager.LoadScene("Level2");
		Step();
		// A second MoneyManager is started in the new scene; the assertions need it destroyed and
		// the first instance kept with its Money of 10.
		Host.Add<MoneyManager>(Mk("MoneyManager"));
		Host.Load();
		Step(2);
		True(first && Object.FindObjectsOfType<MoneyManager>().Single() == first);
		Equal(10, MoneyManager.Money);
		Empty(exceptions);
	}

	[Fact]
	public void Job24_LevelCompleteLevelSelectLoadingScreen()
	{
		Level level = Level.Build();
		Step();
		Host.Enter(level.player, level.levelEnd);
		// Reaching the level end shows the complete UI, hides the on-screen buttons and raises
		// levelReached from 1 to 2.
		True(level.completeUI.activeSelf && !level.buttons[2].image.enabled);
		Equal(2, PlayerPrefs.GetInt("levelReached", 1));

		// To the menu in the picked style.
		Screen("Plain");
		Screen("Dark", true);
		// Plain is picked although Dark was registered last, so the single loading screen found
		// next has no PressAnyKey child.
		level.completeUI.AddComponent<LO_SelectStyle>().SetStyle("Plain");
		level.completeUI.AddComponent<LO_LoadScene>().ChangeToScene("Menu");
		var screen = Object.FindObjectOfType<LO_LoadingScreen>();
		Image fill = screen.GetComponentInChildren<LO_RadialSlider>().sliderImage;
		Step(2);
		// Two steps in, the bar reads 0.6 and the radial fill is partway, while Level1 is still
		// the active scene.
		Equal(0.6f, screen.progressBar.value, 3);
		True(fill.fillAmount > 0.2f && fill.fillAmount < 1f && Scene() == "Level1");
		Step(2);
		// The loading screen and the old scene's complete UI are both destroyed once Menu is
		// active.
		True(Scene() == "Menu" && screen == null && level.completeUI == null);

		// Locked levels; the first game goes to the tutorial.
		GameObject menu = Mk("LevelSelect");
		// With levelReached at 2, the first two buttons must be interactable and the third locked.
		Button[] b = Enumerable.Range(0, 3).Select(i => Host.Add<Button>(Mk("Level" + i, menu.transform))).ToArray();
		var select = Host.Add<LevelSelector>(menu, "levelButtons", b, "prefabToLoad", "Dark");
		Host.Load();
		Step();
		True(b[1].interactable && !b[2].interactable);
		// On the first game, picking Level1 goes to the Tutorial scene, and the Dark screen waits
		// there for a key.
		select.Select("Level1");
		screen = Object.FindObjectOfType<LO_LoadingScreen>();
		Animator fade = screen.GetComponent<Animator>();
		Step(4);
		True(Scene() == "Tutorial" && screen);
		Input.PressKey(KeyCode.Space);
		Step(2);
		// Space dismisses the press-any-key screen and leaves its animator in the fade-out state.
		True(screen == null && fade.GetCurrentAnimatorStateInfo(0).IsName("PAK Fade-out"));

		// After the tutorial, a new menu's pick loads the level chosen.
		select = Host.Add<LevelSelector>(Mk("LevelSelect"), "prefabToLoad", "Dark");
		Host.Load();
		Step();
		select.Select("Level2");
		Step(4);
		Equal("Level2", Scene());
		Empty(exceptions);
	}

	/// <summary>
	/// Builds a level with a PauseMenu whose panel starts hidden; the six button fields are filled
	/// in order from level.buttons 0 to 5 (left, right, jump, dash, attack, pause).
	/// </summary>
	static PauseMenu Pausable(out Level level)
	{
		level = Level.Build();
		Screen("Plain");
		GameObject ui = Mk("PauseMenuUI");
		var pm = Host.Add<PauseMenu>(ui, "pauseMenuUI", Txt(ui.transform, "Panel"), "sceneFader", level.gm.scenefader,
			"Imgg", level.gm.scenefader.img, "prefabToLoad", "Plain");
		string[] fields = { "leftBB", "RightBB", "JumpBB", "DashBB", "AttackBB", "pauseBB" };
		for (int i = 0; i < 6; i++) SetField(pm, fields[i], level.buttons[i]);
		Host.Load();
		return pm;
	}

	[Fact]
	public void Job25_PauseMenu()
	{
		PauseMenu pm = Pausable(out Level level);
		Tap("Pause");
		// The first tap comes while the scene fader is still fading in, so it must not pause.
		False(PauseMenu.GameIsPaused); // fade-in still on
		RunFor(1.1f);
		Tap("Pause");
		True(PauseMenu.GameIsPaused && Time.timeScale == 0f && On(pm, "Panel") && !level.buttons[0].image.enabled);
		// Pausing shows one full-screen ad, hides the on-screen buttons and sets timeScale to 0.
		Equal("fullscreenimagead", Advertisement.shown.Single());
		Tap("Pause");
		// buttons[5] is the pause button, shown again on resume.
		True(!PauseMenu.GameIsPaused && Time.timeScale == 1f && !On(pm, "Panel") && level.buttons[5].image.enabled);

		Tap("Pause");
		// Retry while paused must restore timeScale 1 and clear GameIsPaused at once, before the
		// reload happens a step later.
		pm.Retry();
		True(!PauseMenu.GameIsPaused && Time.timeScale == 1f);
		Step();
		True(Scene() == "Level1" && pm == null);

		// The level reloaded, then to the menu.
		pm = Pausable(out level);
		RunFor(1.1f);
		Tap("Pause");
		pm.LoadMenu();
		True(!PauseMenu.GameIsPaused && Time.timeScale == 1f);
		Step(4);
		Equal("Menu", Scene());
		Empty(exceptions);
	}

	// Died on the last life: game over.
	static GameOverUI Dead(out Level level)
	{
		level = Level.Build();
		Screen("Plain");
		Transform c = level.gameOverUI.transform;
		var ui = Host.Add<GameOverUI>(level.gameOverUI, "_button", Host.Add<Button>(Mk("AdButton", c)),
			"Coin_button", Host.Add<Button>(Mk("CoinButton", c)), "sceneFader", level.gm.scenefader, "gameOverUI", level.gameOverUI,
			"prefbToLoad", "Plain", "VideoSkippedText", Txt(c, "Skipped"), "FaillToShowAdText", Txt(c, "Failed"), "NotEnoughCoins", Txt(c, "NoCoins"));
		level.stats.RemainingLives = 1;
		Step();
		Host.Enter(level.player, level.spikes);
		Step();
		return ui;
	}

	[Fact]
	public void Job26_GameOverMenu()
	{
		GameOverUI ui = Dead(out Level level);
		// With the ad not yet used, the ad button is offered and the coin button hidden.
		True(level.gameOverUI.activeSelf && On(ui, "AdButton") && !On(ui, "CoinButton"));
		ui.SpawnAtLastCheckPointWithAd();
		False(level.gameOverUI.activeSelf || level.gm.GameOver);
		RunFor(3f);
		// After the ad respawn, the new player stands at x 0 three seconds later.
		Equal(0f, Level.Player().transform.position.x);

		// Ad used: coins buy the next try.
		Host.Enter(Level.Player(), level.spikes);
		Step();
		True(level.gameOverUI.activeSelf && !On(ui, "AdButton") && On(ui, "CoinButton"));
		MoneyManager.MainCurrency = 150;
		ui.SpawnAtLastCheckPointWithCoin();
		// Once the ad is used, a coin respawn costs 100: 150 coins leave 50 saved.
		True(PlayerPrefs.GetInt("SavedMoney") == 50 && !level.gameOverUI.activeSelf);
		RunFor(3f);
		Host.Enter(Level.Player(), level.spikes);
		Step();
		True(level.gm.GameOver);
		ui.Menu();
		// Two ads in all: one for the ad respawn and one when going to the menu.
		Equal(2, Advertisement.shown.Count);
		Step(4);
		Equal("Menu", Scene());
		Empty(exceptions);
	}

	[Fact]
	public void Job26_GameOverMenuTooFewCoinsSkippedOrFailedAdThenRetry()
	{
		GameOverUI ui = Dead(out Level level);
		MoneyManager.MainCurrency = 99;
		ui.SpawnAtLastCheckPointWithCoin();
		// 99 coins is one short of the 100 price: the NoCoins message shows and the balance stays
		// 99.
		True(On(ui, "NoCoins") && MoneyManager.MainCurrency == 99);
		Advertisement.nextResult = ShowResult.Skipped;
		ui.SpawnAtLastCheckPointWithAd();
		// A skipped ad shows only its own message, and a failed ad shows the other; neither brings
		// the player back.
		True(On(ui, "Skipped") && !On(ui, "Failed"));
		Advertisement.nextResult = ShowResult.Failed;
		ui.SpawnAtLastCheckPointWithAd();
		True(On(ui, "Failed"));
		RunFor(3f);
		True(level.gameOverUI.activeSelf && level.gm.GameOver && Level.Player() == null);
		ui.Retry();
		Step();
		True(Scene() == "Level1" && ui == null);
		Empty(exceptions);
	}

	static SettingMenu Settings(AudioMixer music, AudioMixer effects)
	{
		GameObject go = Mk("Settings");
		var s = Host.Add<SettingMenu>(go, "MusicAudioMixer", music, "EffectsAudioMixer", effects);
		foreach (string b in new[] { "MusicOnBut", "MusicOffBut", "EffectOnBut", "EffectOffBut" }) SetField(s, b, Mk(b, go.transform));
		Host.Load();
		Step();
		return s;
	}
	/// <summary>
	/// Returns NaN when the mixer has no such parameter, so comparing against 0 or -80 fails unless
	/// the menu set it.
	/// </summary>
	static float Vol(AudioMixer mixer, string name) { return mixer.GetFloat(name, out float v) ? v : float.NaN; }

	[Fact]
	public void Job29_Settings()
	{
		AudioMixer music = new AudioMixer(), effects = new AudioMixer();
		SettingMenu s = Settings(music, effects);
		// With no saved settings, music starts at 0 dB with the on button shown.
		True(Vol(music, "MusicVolume") == 0f && On(s, "MusicOnBut") && !On(s, "MusicOffBut"));
		s.MuteMusic();
		s.MuteEffects();
		// Muting sets the effects mixer's parameter, named volume rather than MusicVolume, to -80
		// dB.
		True(Vol(effects, "volume") == -80f && On(s, "MusicOffBut") && On(s, "EffectOffBut") && !On(s, "EffectOnBut"));

		SceneManager.LoadScene("Menu");
		Step();
		// A fresh menu with new mixers must restore both muted levels from the saved settings.
		s = Settings(music = new AudioMixer(), effects = new AudioMixer());
		True(Vol(music, "MusicVolume") == -80f && Vol(effects, "volume") == -80f && On(s, "MusicOffBut") && On(s, "EffectOffBut"));
		s.UnMuteMusic();
		s.UnMuteEffects();
		// After unmuting, the stored effects value is 0, the same 0 dB the music mixer gets.
		True(Vol(music, "MusicVolume") == 0f && PlayerPrefs.GetFloat("SavedEffectVal", 1f) == 0f && On(s, "MusicOnBut") && !On(s, "EffectOffBut"));
		Empty(exceptions);
	}

	static SaveCharacter Hero(bool mainMenu)
	{
		GameObject go = Mk("HeroMenu");
		// The CanvasGroup starts at alpha 0 so the fade-in can be checked; IsMainMenu chooses
		// between a first pick and showing the saved choice.
		var sc = Host.Add<SaveCharacter>(go, "Name", Host.Add<InputField>(go), "CanGrp", Host.Add<CanvasGroup>(go, "m_Alpha", 0f),
			"IsMainMenu", mainMenu, "NameBlankText", Txt(go.transform, "Blank"));
		// The toggle order only matches field names; Job30 expects Cat to save as 5.
		foreach (string t in new[] { "Prince", "Princess", "Kid", "Dog", "Cat", "Dianasoure" }) SetField(sc, t, Host.Add<Toggle>(Mk(t, go.transform)));
		Host.Load();
		Step();
		return sc;
	}
	static Toggle Pick(SaveCharacter sc, string hero) { return sc.transform.Find(hero).GetComponent<Toggle>(); }

	[Fact]
	public void Job30_HeroAndName()
	{
		Audio("MenuButton");
		SaveCharacter sc = Hero(false);
		InputField name = sc.GetComponent<InputField>();
		RunFor(0.6f);
		// Without input the name defaults to SAM, and the group fades to full alpha within 0.6 s.
		True(name.text == "SAM" && sc.GetComponent<CanvasGroup>().alpha == 1f);
		Pick(sc, "Cat").isOn = true;
		name.text = "tom";
		sc.SaveCharacterButton();
		// The name is stored in upper case: tom becomes TOM.
		True(PlayerPrefs.GetInt("Character") == 5 && PlayerPrefs.GetString("CharacterName") == "TOM");
		RunFor(0.6f);
		True(sc == null);

		GameObject closer = Mk("OneStepCloser");
		Host.Add<OneStepCloserText>(closer, "OneStepCloserTxt", Host.Add<Text>(closer));
		Host.Load();
		Equal("YOU ARE NOW ONE STEP CLOSER TO SAVE TOM", closer.GetComponent<Text>().text);
		sc = Hero(true);
		// In main-menu mode, the saved hero toggle and name are shown again.
		True(Pick(sc, "Cat").isOn && sc.GetComponent<InputField>().text == "TOM");
		Empty(exceptions);
	}

	[Fact]
	public void Job30_BlankNamesAreRefused()
	{
		Audio("MenuButton");
		SaveCharacter sc = Hero(false);
		Pick(sc, "Dog").isOn = true;
		foreach (string blank in new[] { "", " ", "'" })
		{
			sc.GetComponent<InputField>().text = blank;
			sc.SaveCharacterButton();
		}
		// Empty, space-only and apostrophe names are all refused: the blank message shows and
		// neither key is written.
		True(On(sc, "Blank") && PlayerPrefs.GetInt("Character") == 0 && PlayerPrefs.GetString("CharacterName", "-") == "-");
		RunFor(1f);
		True(sc);
	}

	[Fact]
	public void Job31_EndingAndCredits()
	{
		Audio("GameCompleteSound", "MenuButton", "LevelSong", "CreditsMusic");
		PlayerPrefs.SetInt("Character", 5);
		// Money 30 on top of MainCurrency 100 is what the later saved total of 130 checks.
		MoneyManager.Money = 30;
		MoneyManager.MainCurrency = 100;
		GameObject cat = Host.Prefab("Cat", "SupChar");
		Host.Add<Animator>(cat);
		Host.Add<SupportiveCharController>(cat, "MoveSpeed", 5f);
		Host.Make("Player", new Vector3(-10, 0), null, "Player");
		GameObject panel = Txt(Host.Make("GameComplete", Vector3.zero, null, "GamCompUI").transform, "Panel"), door = Mk("FinalDoor"), fade = Mk("Fader");
		var success = Host.Add<FiDoorSuccess>(door);
		success.enabled = false;
		// Only a CatPrefab is given, matching the saved Character 5.
		var load = Host.Add<SupportiveCharacterLoad>(Mk("HeroLoader"), "SpawnPoint", Mk("Spawn").transform, "CatPrefab", cat, "ScptFiDoorSuccess", success);
		var fader = Host.Add<SceneFader>(fade, "img", Host.Add<Image>(fade), "curve", AnimationCurve.Linear(0, 0, 1, 1));
		var credits = Host.Add<GoToCreditsScene>(fade, "sceneFader", fader);
		Host.Load();
		Step();

		// Setting the boss-dead flag spawns the hero and enables the door-success script within
		// two steps.
		load.FBossDead = true;
		Step(2);
		GameObject hero = GameObject.FindGameObjectsWithTag("SupChar").Single();
		True(success.enabled);
		door.SendMessage("FiDoorOpened");
		RunFor(2f);
		// After the door opens, the hero walks toward the player at x -10 and stops idle between
		// -7.1 and -6.5.
		True(hero.transform.position.x < -6.5f && hero.transform.position.x > -7.1f && hero.GetComponent<Animator>().GetBool("Idle"));
		True(panel.activeSelf && PlayerPrefs.GetInt("SavedMoney") == 130 && Sound("GameCompleteSound").playCount == 1);

		credits.LoadCreditScene();
		RunFor(1.1f);
		Equal("Credits", Scene());
		Sound("LevelSong").Play();
		Host.Add<PlayCreditMusic>(Mk("CreditMusic"));
		Host.Load();
		Step();
		// PlayCreditMusic must stop the running level song and start the credits music.
		True(!Sound("LevelSong").isPlaying && Sound("CreditsMusic").isPlaying);
		Empty(exceptions);
	}

	static GameObject Clamp<T>(Transform target) where T : Component
	{
		GameObject cam = Host.Make(typeof(T).Name, new Vector3(0, 0, -10));
		Host.Add<T>(cam, "target", target, "xMin", -2f, "xMax", 2f, "yMin", 0f, "yMax", 3f);
		return cam;
	}

	[Fact]
	public void Job32_Cameras()
	{
		Level level = Level.Build();
		Transform cam = level.cameraFollow.transform;
		Step();
		level.player.transform.position = new Vector3(5, 0.5f);
		Step(3);
		// Three steps after the player jumps to x 5, the camera is only partway there.
		True(cam.position.x > 0.5f && cam.position.x < 4f);
		RunFor(2f);
		// When it settles, the camera sits at the player's x and 1 above its y of 0.5.
		True((new Vector3(5, 1.5f, -10) - cam.position).magnitude < 0.01f);

		GameObject target = Host.Make("Target", new Vector3(0.5f, -0.5f));
		GameObject[] clamps = { Clamp<ClampCam2D>(target.transform), Clamp<CameraClamp2DConditional>(target.transform) };
		Host.Load();
		Step();
		// The target at y -0.5 is clamped up to yMin 0; then (9, 9) is clamped to the corner (2,
		// 3).
		True(clamps.All(c => c.transform.position == new Vector3(0.5f, 0, -10)));
		target.transform.position = new Vector3(9, 9);
		Step();
		True(clamps.All(c => c.transform.position == new Vector3(2, 3, -10)));
		Empty(exceptions);
	}

	[Fact]
	public void Job33_MainMenuAndLinks()
	{
		Audio("MainMenuThemeSong", "MenuButton");
		GameObject menu = Mk("MainMenu"), warrior = Mk("Warrior");
		var main = Host.Add<MainMenu>(menu);
		var body = Host.Add<Rigidbody2D>(warrior);
		var anim = Host.Add<Animator>(warrior);
		Host.Add<PlayerWarrior>(warrior, "anim", anim, "runSpeed", 10f);
		Host.Load();
		Step();
		True(Sound("MainMenuThemeSong").isPlaying);
		body.velocity = new Vector2(0, -3);
		Input.SetAxis("Horizontal", -1f);
		Step();
		// Axis -1 at runSpeed 10 sets x velocity to -10 and keeps the -3 fall speed; the animator
		// speed is 1 and the sprite flips to scale -1.
		True(body.velocity == new Vector2(-10, -3) && anim.GetFloat("speed") == 1f && warrior.transform.localScale.x == -1f);

		menu.AddComponent<RatingManager>().RatingButton();
		menu.AddComponent<LO_LaunchURL>().urlLinkOrWeb("https://example.org/");
		// The rating button opens a market URL first; the launch link opens its own URL second.
		StartsWith("market://details?id=", Application.openedURLs[0]);
		Equal("https://example.org/", Application.openedURLs[1]);
		main.QuitGame();
		True(Application.quitRequested && Sound("MenuButton").playCount == 1);
		Empty(exceptions);
	}
}
