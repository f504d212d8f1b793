/*
 * Builds one playable level through Host, then steps it one frame at a time. Build creates objects
 * in a set order: the audio and money managers, the ground, the player (made from its prefab), the
 * UI canvas, the camera, the checkpoint, the GM, the coin, the spikes and the level end. Host.Load
 * then wakes the scene objects in the order they were made, and the player is switched on after
 * them. Each Frame advances the game, moves the player under gravity and sends it trigger enters
 * and exits against the four level colliders. Player() looks the player up by tag, so it follows
 * respawns.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// One short level, built as the engine would load it: ground, a coin, a checkpoint, spikes and the level end,
// with the game's managers and a player made from its prefab.
public class Level
{
    /// <summary>
    /// The prefab's whatIsGround mask is built from this layer, 1 &lt;&lt; 8 = 256, so the ground
    /// check only sees objects on layer 8.
    /// </summary>
    public const int GroundLayer = 8;
    /// <summary>
    /// The ground's centre is at y -0.5 and it is 1 tall, so its top lies here; Host.Move clamps
    /// the player's box to this height.
    /// </summary>
    public const float GroundTop = 0f;

    public GameMaster gm;
    public PlayerStats stats;
    public GameObject playerPrefab, player, coin, checkpoint, spikes, levelEnd, gameOverUI, completeUI, statusObject, livesObject;
    public StatusIndicator status;
    public CameraFollow cameraFollow;
    public Button[] buttons;

    /// <summary>
    /// PlaySound on a name that is not in the AudioManager only logs a warning, so every sound the
    /// game plays must be in this list or passed to Build as an extra.
    /// </summary>
    public static readonly string[] Sounds =
    {
        "LevelSong", "JumpSound", "JumpLandSound", "DashSound", "SwordAttack", "PlayerHit", "PlayerDeath", "MoneyPickUp",
        "CheckPointFireSound", "BloodSplit", "GameOverSound", "FallingPlatform", "HorseRunSound", "LaserKill",
        "LaserBounceSound", "Fountain", "BoxMoveSound", "MenuButton"
    };

    // The level, its AudioManager holding the level's sounds and any extra ones.
    public static Level Build(params string[] extraSounds)
    {
        var level = new Level();
        SceneManager.SetBuildScenes("Menu", "Tutorial", "Level1", "Level2");
        SceneManager.SetActiveScene("Level1");

        // The AudioManager is the first object Make queues, so Host.Load wakes it before every
        // other object that may play a sound.
        Audio(Sounds.Concat(extraSounds).ToArray());
        Host.Add<MoneyManager>(Host.Make("MoneyManager", Vector3.zero));

        // 65 wide centred at x 27.5, so the ground spans x -5 to 60 and runs past the level end at
        // 25. It is solid, not a trigger.
        GameObject ground = Host.Make("Ground", new Vector3(27.5f, GroundTop - 0.5f), null, "Ground", GroundLayer);
        Host.Box(ground, 65f, 1f, false);

        level.playerPrefab = BuildPlayerPrefab();
        // At y 0.5 the player's 1 by 1 box rests exactly on GroundTop. It is switched off at once
        // and on again only after Host.Load, so it comes alive after the scene's managers.
        level.player = Object.Instantiate(level.playerPrefab, new Vector3(0, 0.5f), Quaternion.identity);
        level.player.name = "Player";
        level.player.SetActive(false);
        // The GM receives this marker as currentCheckpoint, so the first respawn point is the
        // player's starting place.
        GameObject start = Host.Make("Start", level.player.transform.position);
        // The user interface: the on-screen buttons, health, lives, game over and level complete.
        GameObject canvas = Host.Make("Canvas", Vector3.zero);
        level.buttons = new Button[6];
        // The order matters: GameMaster and LevelComplete both receive buttons[0] to buttons[5] as
        // Left, Right, Jump, Dash, Attack and Pause.
        string[] names = { "Left", "Right", "Jump", "Dash", "Attack", "Pause" };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject b = Host.Make(names[i] + "Button", Vector3.zero, canvas.transform);
            Host.Add<Image>(b);
            level.buttons[i] = Host.Add<Button>(b);
        }
        level.statusObject = Host.Make("StatusIndicator", Vector3.zero, canvas.transform, "StatusIndicator");
        Image bar = Host.Add<Image>(Host.Make("HealthBar", Vector3.zero, level.statusObject.transform));
        Text text = Host.Add<Text>(Host.Make("HealthText", Vector3.zero, level.statusObject.transform));
        // The bar and text are children of the indicator and are given to it as its serialized
        // fields.
        level.status = Host.Add<StatusIndicator>(level.statusObject, "healthBar", bar, "healthText", text);
        level.livesObject = Host.Make("LivesCounter", Vector3.zero, canvas.transform);
        level.gameOverUI = Host.Make("GameOverUI", Vector3.zero, canvas.transform);
        level.gameOverUI.SetActive(false);
        level.completeUI = Host.Make("LevelCompleteUI", Vector3.zero, canvas.transform);
        // Both end screens start hidden. Program treats completeUI becoming active as reaching the
        // end.
        level.completeUI.SetActive(false);
        GameObject coins = Host.Make("Coins", Vector3.zero, canvas.transform);
        Host.Add<Text>(coins);
        Host.Add<MoneyCounterUI>(coins);
        GameObject fade = Host.Make("Fader", Vector3.zero, canvas.transform);
        // The fade curve rises linearly from 0 to 1 over one second.
        var fader = Host.Add<SceneFader>(fade, "img", Host.Add<Image>(fade), "curve", AnimationCurve.Linear(0, 0, 1, 1));

        GameObject camera = Host.Make("Main Camera", new Vector3(0, 1.5f, -10));
        Host.Add<Camera>(camera);
        level.cameraFollow = Host.Add<CameraFollow>(camera, "target", level.player.transform);

        // The 1 by 2 trigger box at y 1 covers y 0 to 2, and x 9.5 to 10.5 sits in the player's
        // path.
        level.checkpoint = Host.Make("Checkpoint", new Vector3(10, 1));
        Host.Make("Flag", Vector3.zero, level.checkpoint.transform);
        Host.Make("Fire", Vector3.zero, level.checkpoint.transform);
        Host.Box(level.checkpoint, 1f, 2f);
        Host.Add<MyCheckPoint>(level.checkpoint);

        GameObject gmObject = Host.Make("GM", Vector3.zero);
        level.stats = Host.Add<PlayerStats>(gmObject);
        // The field names are the game's own serialized names. playerPrefab takes the prefab's
        // Transform, not the GameObject.
        level.gm = Host.Add<GameMaster>(gmObject,
            "playerPrefab", level.playerPrefab.transform, "currentCheckpoint", start.transform, "gameOverUI", level.gameOverUI,
            "scenefader", fader, "camera", level.cameraFollow,
            "leftBBB", level.buttons[0], "RightBBB", level.buttons[1], "JumpBBB", level.buttons[2],
            "DashBBB", level.buttons[3], "AttackBBB", level.buttons[4], "pauseBBB", level.buttons[5],
            "StatusIndicator", level.statusObject, "LiveCounter", level.livesObject);

        level.coin = Host.Make("Coin", new Vector3(5, 0.5f));
        // The collider and GainMoney sit on a child. Frame therefore finds it with
        // GetComponentInChildren, and only while the coin object still exists; a null entry gives
        // no contact.
        GameObject pickup = Host.Make("Pickup", new Vector3(5, 0.5f), level.coin.transform);
        Host.Box(pickup, 0.5f, 0.5f);
        Host.Add<GainMoney>(pickup, "moneyDrop", 10);

        // The 1 by 0.5 box covers x 15 to 16 and y 0 to 0.5. A 1 by 1 player overlaps it when its
        // x is between 14.5 and 16.5 and its centre is below y 1.
        level.spikes = Host.Make("Spikes", new Vector3(15.5f, 0.25f), null, "Spikes");
        Host.Box(level.spikes, 1f, 0.5f);
        Host.Add<InstantDeathPlayer>(level.spikes);

        // The 1 by 3 box covers y 0 to 3, so a player on the ground at x 24.5 to 25.5 always meets
        // it.
        level.levelEnd = Host.Make("LevelEnd", new Vector3(25, 1.5f));
        Host.Box(level.levelEnd, 1f, 3f);
        Host.Add<LevelComplete>(level.levelEnd,
            "leftB", level.buttons[0], "RightB", level.buttons[1], "JumpB", level.buttons[2], "DashB", level.buttons[3],
            "AttackB", level.buttons[4], "pauseB", level.buttons[5],
            "completeLevelUI", level.completeUI, "StId", level.statusObject, "livcon", level.livesObject);

        Host.Load();
        level.player.SetActive(true);
        return level;
    }

    // An AudioManager holding a sound of each name.
    public static AudioManager Audio(params string[] names)
    {
        // Each Sound gets a clip named after it.
        return Host.Add<AudioManager>(Host.Make("AudioManager", Vector3.zero), "sounds",
            names.Select(n => new Sound { name = n, clip = new AudioClip(n) }).ToArray());
    }

    // The player prefab: body, animator, ground check and ragdoll, with the controller's serialized settings.
    static GameObject BuildPlayerPrefab()
    {
        // The ragdoll's "Ragdoll" tag is what Program searches for after a death.
        GameObject ragdoll = Host.Prefab("PlayerRagdoll", "Ragdoll");
        GameObject prefab = Host.Prefab("Player", "Player");
        // 0.5 below the centre is the bottom edge of the player's 1 by 1 box, where the ground
        // check is placed.
        GameObject groundCheck = Host.Make("GroundCheck", new Vector3(0, -0.5f), prefab.transform);
        // The sword sits 0.8 ahead of the player. Its 1 by 1 box is a trigger and becomes the
        // controller's swordCollider.
        GameObject sword = Host.Make("Sword", new Vector3(0.8f, 0), prefab.transform, "Sword");
        var body = Host.Add<Rigidbody2D>(prefab);
        Host.Box(prefab, 1f, 1f, false);
        var anim = Host.Add<Animator>(prefab);
        anim.Play("Idle");
        // The three combo states are tagged Attack and last 0.4, 0.4 and 0.5 seconds.
        anim.SetStateTag("combo1", "Attack");
        anim.SetStateTag("combo2", "Attack");
        anim.SetStateTag("combo3", "Attack");
        anim.SetStateLength("combo1", 0.4f);
        anim.SetStateLength("combo2", 0.4f);
        anim.SetStateLength("combo3", 0.5f);
        Host.Add<PlayerController>(prefab, "myRB", body, "anim", anim, "runSpeed", 400f, "jumpForce", 600f,
            "groundCheck", new[] { groundCheck.transform }, "checkRadius", 0.2f, "whatIsGround", (LayerMask)(1 << GroundLayer),
            "dashSpeed", 1000f, "startDashTime", 0.2f, "swordCollider", Host.Box(sword, 1f, 1f));
        Host.Add<DeathTriggerRagdoll>(prefab, "ragdoll", ragdoll);
        return prefab;
    }

    // The player now in the level: the first one, or the one made after a death.
    public static GameObject Player()
    {
        // Uses the tag rather than a stored reference, so after a respawn it returns the new
        // player object.
        return GameObject.FindWithTag("Player");
    }

    // One frame of the game with the host's part around it: the player moves and meets what it reaches.
    public void Frame()
    {
        // The game is advanced before the host moves the player. With no player, for example
        // between death and respawn, nothing moves and no contacts are sent.
        StandIn.Step();
        GameObject p = Player();
        if (p == null) return;
        Host.Move(p.GetComponent<Rigidbody2D>(), GroundTop);
        Host.Contacts(p.GetComponent<Collider2D>(), new[]
        {
            coin ? coin.GetComponentInChildren<Collider2D>() : null, checkpoint.GetComponent<Collider2D>(),
            spikes.GetComponent<Collider2D>(), levelEnd.GetComponent<Collider2D>()
        });
    }

    /// <summary>
    /// A button is held from Press until Release. Program presses Jump for a single frame.
    /// </summary>
    public static void Press(string button) { CrossPlatformInputManager.SetButtonDown(button); }
    public static void Release(string button) { CrossPlatformInputManager.SetButtonUp(button); }
}
