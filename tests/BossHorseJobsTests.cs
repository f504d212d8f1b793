/*
 * Integration tests for the boss fights, the horse ride and the horse puzzles, each on a level
 * from Level.Build with objects made through Host, their fields set by name in Host.Add argument
 * lists, and Host.Load before any frame. Time advances frame by frame through StandIn.Step, Until
 * and Press. Input is set on the cross-platform input manager, and contacts come from Host.Enter
 * and Host.Exit or from trigger messages sent with SendMessage. Build must run before Boss or
 * Horse, since both read level, and the shared fields hold the parts of the boss or horse built
 * last. Every test ends by requiring StandIn.exceptions to be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cpi = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;
using Xunit;

// Jobs 9-12: the boss, the horse.
public class BossHorseJobsTests : Fresh
{
    Level level;
    /// <summary>
    /// platform is set by Boss. horse, mount and rider are set by Horse, which also creates
    /// actionBut, stopBut and hLeft inside its field list so the tests can check them later.
    /// </summary>
    GameObject platform, horse, mount, rider, actionBut, stopBut, hLeft;
    Transform spawnL;
    /// <summary>
    /// The health-bar fill of the boss built last. A second Boss call replaces it, so the refill
    /// test keeps the first one in bossFill.
    /// </summary>
    Image fill;
    HorseControlPlayer hcp;

    void Build(params string[] extra)
    {
        level = Level.Build(extra);
    }

    /// <summary>
    /// Accepts an actual value within 0.01 of the expected one either way: Near(0.625f, 0.63f)
    /// passes and Near(0.625f, 0.64f) fails.
    /// </summary>
    static void Near(float e, float a) => Assert.InRange(a, e - 0.01f, e + 0.01f);
    static bool In(PlayerController p, string state) => p.anim.GetCurrentAnimatorStateInfo(0).IsName(state);
    static GameObject Sword() => Level.Player().transform.Find("Sword").gameObject;
    static void Step(int n = 1) => StandIn.Step(n);
    /// <summary>
    /// Keeps the button down for exactly one frame, so only code running in that Step sees it
    /// pressed.
    /// </summary>
    static void Press(string button) { Cpi.SetButtonDown(button); Step(); Cpi.SetButtonUp(button); }
    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null) => Host.Make(name, new Vector3(x, y), parent);
    /// <summary>
    /// Checks done before each frame, so a condition that is already true costs no frame. On
    /// reaching s seconds of frame time it returns done() once more. Tests also use a false result,
    /// to prove that something has not yet happened within a window.
    /// </summary>
    static bool Until(Func<bool> done, float s) { for (float t = 0; t < s && !done(); t += StandIn.frameTime) Step(); return done(); }
    /// <summary>
    /// A named object at (x, 1), optionally tagged, with a 1 by 3 box from Host.Box; the tests use
    /// it as an area that objects enter and leave.
    /// </summary>
    static GameObject Trig(string name, float x, string tag = null) { GameObject go = Host.Make(name, new Vector3(x, 1f), null, tag); Host.Box(go, 1f, 3f); return go; }

    // A boss between edges at 3 and 9, health 40.
    EnemyBoss Boss(string name, float x)
    {
        // The loot prefab holds one Coin child. EnemyDrop gets the prefab as its only drop, and
        // Job10 later touches that child to collect the money.
        GameObject go = Obj(name, x, 0.5f), canvas = Obj("EnemyHealthBarCanvas", x, 2f, go.transform), loot = Host.Prefab("Loot"), coin = Obj("Coin", 0, 0, loot.transform);
        Host.Box(go, 1f, 2f); Host.Add<Animator>(go); Host.Add<Canvas>(canvas).enabled = false;
        // fill becomes the bar's content, so its fillAmount is what the tests read as the boss's
        // remaining health fraction.
        fill = Host.Add<Image>(Obj("Fill", x, 2f, canvas.transform)); var stat = new Stat();
        // The Stat's bar, maximum and current value are set by name through StandIn.SetField; both
        // values start at 40, a full bar.
        StandIn.SetField(stat, "bar", Host.Add<BarScript>(canvas, "content", fill)); StandIn.SetField(stat, "maxVal", 40f);
        StandIn.SetField(stat, "currentVal", 40f); Host.Add<LootFollow>(loot); Host.Box(coin, 0.5f, 0.5f); Host.Add<GainMoney>(coin, "moneyDrop", 50);
        Host.Add<EnemyDrop>(go, "loot", new[] { loot }, "dropRarity", new[] { 1 });
        // spawnL sits 1.5 left of the boss as its child and is where Job9 expects the ranged Shot
        // to appear; the platform starts 3 below the boss.
        spawnL = Obj("SpawnL", x - 1.5f, 1f, go.transform).transform; platform = Obj("Platform", x, -3f);
        var boss = Host.Add<EnemyBoss>(go, "healthStat", stat, "movementSpeed", 2f, "damageSources", new List<string> { "Sword" },
            "meleeRange", 1.5f, "RangeAttackRange", 8f, "leftEdge", Obj("LeftEdge", 3).transform, "rightEdge", Obj("RightEdge", 9).transform,
            "RangeAttackPrefab", Host.Prefab("Shot", "Shot"), "LeftRangeAtSpawnPoint", spawnL, "RightRangeAtSpawnPoint", Obj("SpawnR", x + 1f, 1f, go.transform).transform,
            "supportivePlatform", platform, "pointUP", Obj("Up", x, 3f).transform, "pointDOWN", Obj("Down", x, -3f).transform, "Gmm", level.gm);
        return boss;
    }

    // The horse at x 3; child 2 is the dismount point.
    void Horse()
    {
        horse = Host.Make("Horse", new Vector3(3f, 0.5f), null, "Horse"); rider = Obj("Rider", 3f, 1.5f, horse.transform);
        // Children in order: Rider 0, Mount 1, Dismount 2, Skin 3. This order is why child 2 is
        // the dismount point, and reordering these calls would move it. Skin is found by name in
        // Job12.
        mount = Obj("Mount", 1.5f, 0.5f, horse.transform); Obj("Dismount", 1f, 0.5f, horse.transform); Obj("Skin", 3f, 0.5f, horse.transform);
        Host.Box(mount, 1f, 1f); Host.Add<MountHorse>(mount); Host.Add<Rigidbody2D>(horse); var anim = Host.Add<Animator>(horse);
        var ragdoll = Host.Add<DeathTriggerRagdoll>(horse, "ragdoll", Host.Prefab("HorseRagdoll", "HorseRagdoll"));
        // The circle collider starts disabled. Job12 checks that it is still disabled after the
        // horse respawns, while the box and capsule are enabled again.
        var box = Host.Box(horse, 2f, 1f, false); var circle = Host.Add<CircleCollider2D>(horse); circle.enabled = false;
        // whatIsGround is a mask with only the bit of Level.GroundLayer set.
        hcp = Host.Add<HorseControlPlayer>(horse, "anim", anim, "moveSpeed", 450f, "jumpForce", 500f, "whatIsGround", (LayerMask)(1 << Level.GroundLayer),
            "riderPositionTransform", rider.transform, "pl", level.player.GetComponent<PlayerController>(), "ActionBut", actionBut = Obj("ActionBut"),
            "StopActionBut", stopBut = Obj("StopBut"), "HorseLeftButton", hLeft = Obj("HorseLeft"), "HorseRightButton", Obj("HorseRight"),
            "PlayerLeftButton", level.buttons[0].gameObject, "PlayerRightButton", level.buttons[1].gameObject, "ggm", level.gm, "Cmff", level.cameraFollow,
            "Horseragdoll", ragdoll, "BoxCol", box, "CapCol", Host.Add<CapsuleCollider2D>(horse), "CirCol", circle);
    }

    // By the horse, in its mounting trigger, Action pressed (seen in the next frame).
    void Mount(GameObject player)
    {
        // The first Step runs a frame of the loaded scene. The player then enters the horse and
        // stays in the mount trigger, and a second Step lets that be seen before Action goes down.
        Step(); Host.Enter(horse, player); mount.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>()); Step();
        // Action is left down: Job11 releases it after one more Step, and Job12 through Press,
        // which ends with SetButtonUp.
        Cpi.SetButtonDown("Action");
    }

    [Fact]
    public void Job9_BossAI()
    {
        // The boss stands at 6, and its 16-wide sight box spans -2 to 14 around it.
        Build(); EnemyBoss boss = Boss("EnemyBossBlack", 6f); GameObject sight = Obj("Sight", 6f, 0.5f, boss.transform), player = level.player;
        Host.Box(sight, 16f, 4f); Host.Add<EnemySightBoss>(sight, "enemy", boss); Host.Load(); Step(); Transform bt = boss.transform;
        bool Attacks() => boss.MyAnimator.GetTrigger("attack");
        // In sight, 6 to the left: ranged, turned, walking.
        sight.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>()); Assert.True(Until(() => boss.MyAnimator.GetTrigger("RangeAttack"), 1f));
        // One frame later the boss must face left (negative x scale) and have moved left of where
        // it stood.
        float x = bt.position.x; Step(); Assert.True(bt.localScale.x < 0 && bt.position.x < x);
        // With the boss facing left, exactly one Shot must exist, placed at the left spawn point.
        boss.SendMessage("rangeAtack");
        Assert.Equal(spawnL.position, Assert.Single(GameObject.FindGameObjectsWithTag("Shot")).transform.position);
        // Melee: at once, then every 3 s.
        player.transform.position = bt.position + new Vector3(-1f, 0); Assert.True(Until(Attacks, 1f));
        // After the trigger is cleared, no melee may come within 2.5 s, yet one must come in the
        // next 1 s, so the interval lies between 2.5 and 3.5 s of frame time.
        boss.MyAnimator.ResetTrigger("attack"); Assert.False(Until(Attacks, 2.5f));
        Assert.True(Until(Attacks, 1f));
        // Out of sight: patrol between the edges.
        sight.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>()); Assert.True(Until(() => bt.localScale.x > 0, 30f));
        // It turns right at the left edge, x 3, and left at the right edge, x 9, each at most 0.05
        // beyond the edge.
        Assert.InRange(bt.position.x, 2.95f, 3f); Assert.True(Until(() => bt.localScale.x < 0, 30f));
        Assert.InRange(bt.position.x, 9f, 9.05f); Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job9_RangedAttackByBossName()
    {
        // Named Enemy4BigGreen, the same boss setup is expected to throw grenades instead of a
        // Shot.
        Build(); EnemyBoss green = Boss("Enemy4BigGreen", 6f); GameObject grenade = Host.Prefab("Grenade", "Grenade"); Host.Add<Rigidbody2D>(grenade);
        green.grenadePrefab = grenade; green.GrenadeInstantiatePoint = green.transform; green.GrenadeThrowForce = 4f;
        // No grenade exists right after the message; they appear only after further frames.
        Host.Load(); Step(); green.SendMessage("rangeAtack"); Assert.Null(GameObject.FindWithTag("Grenade"));
        Step(2);
        var v = GameObject.FindGameObjectsWithTag("Grenade").Select(g => g.GetComponent<Rigidbody2D>().velocity).ToList();
        // Three grenades are expected: one at (4, 4), which is GrenadeThrowForce on both axes, and
        // two at (10, 10).
        Assert.Equal(3, v.Count); Assert.Contains(new Vector2(4f, 4f), v); Assert.Equal(2, v.Count(x => x == new Vector2(10f, 10f)));
        // One more frame adds none, so the volley is thrown only once.
        Step(); Assert.Equal(3, GameObject.FindGameObjectsWithTag("Grenade").Length); Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job10_BossDamageDeathLoot()
    {
        PlayerPrefs.SetInt("SavedDamage", 5); Build("BossLevelSong", "EnemyHit", "DeathBlackBoss", "SmallPlatformMoveQuick");
        GameObject song = Trig("BossSong", 2f); Host.Add<OnTriggerPlayBossLevelSong>(song); EnemyBoss boss = Boss("EnemyBossBlack", 6f); Host.Load();
        GameObject player = level.player, sword = Sword(), go = boss.gameObject;
        // Entering the song trigger twice must still start the boss song only once and stop
        // LevelSong.
        AudioManager.instance.PlaySound("LevelSong"); Step(); Host.Enter(song, player); Host.Enter(song, player);
        Assert.True(!Sound("LevelSong").isPlaying && Sound("BossLevelSong").playCount == 1);
        // maxDamage 5: hit 15, combo hit 25.
        Host.Enter(sword, go); Near(25f / 40f, fill.fillAmount);
        // Health 40 less the first hit of 15 leaves 25, hence 25/40 = 0.625. The bar canvas,
        // disabled in Boss, must now be shown. ComboDamage makes the next hit the combo hit.
        Assert.True(boss.GetComponentInChildren<Canvas>().enabled && Sound("EnemyHit").isPlaying); player.SendMessage("ComboDamage");
        // The combo hit of 25 takes the remaining 25 to 0; died records the time of death for the
        // timing checks below.
        Host.Enter(sword, go); float died = Time.time;
        Assert.True(boss.IsDead && fill.fillAmount == 0 && !player.GetComponent<PlayerController>().LastStrongAttack && boss.MyAnimator.GetTrigger("die"));
        // A third hit after death must drop no more loot: exactly one LootFollow exists next,
        // starting at the boss's position.
        Assert.True(Sound("DeathBlackBoss").isPlaying && Sound("LevelSong").isPlaying && !Sound("BossLevelSong").isPlaying); Host.Enter(sword, go);
        LootFollow loot = Assert.Single(UnityEngine.Object.FindObjectsOfType<LootFollow>());
        Assert.Equal(go.transform.position, loot.transform.position);
        // The loot must come within 0.05 of the player in under 1 s.
        Assert.True(Until(() => (loot.transform.position - player.transform.position).magnitude < 0.05f, 1f));
        // Touching the loot's coin child adds its 50 and, by the next frame, destroys the loot,
        // which the engine's overloaded == then reports as null.
        Host.Enter(loot.transform.GetChild(0).gameObject, player); Step(); Assert.True(MoneyManager.Money == 50 && loot == null);
        // Platform up at 1.5 s; hidden at 5 s, gone at 10 s.
        float y = platform.transform.position.y; Assert.True(Until(() => platform.transform.position.y > y + 0.01f, 2f) && Time.time - died >= 1.5f);
        // Five frames on, the platform sound has played exactly once. The boss is deactivated 4.9
        // to 5.1 s after death and destroyed within 5.5 s more.
        Step(5); Assert.Equal(1, Sound("SmallPlatformMoveQuick").playCount); Assert.True(Until(() => !go.activeSelf, 4f));
        Assert.InRange(Time.time - died, 4.9f, 5.1f); Assert.True(Until(() => boss == null, 5.5f)); Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job10_BossRefillsAfterPlayerDeath_SmallDevilKeepsDamage()
    {
        // Boss overwrites fill when it is called again, so the black boss's fill is kept here
        // before the goblin is built.
        Build("HammerGoblinDeath", "SmallOrangeDevilDeath"); EnemyBoss boss = Boss("EnemyBossBlack", 6f); Image bossFill = fill;
        // The goblin reuses the boss setup at x 4, with its hammerGoblin flag set and both
        // SmallOrangeDevil and HammerGoblin added.
        EnemyBoss goblin = Boss("Goblin", 4f); StandIn.SetField(goblin, "hammerGoblin", true); Host.Add<SmallOrangeDevil>(goblin.gameObject);
        Host.Add<HammerGoblin>(goblin.gameObject); Host.Load(); Step(); GameObject sword = Sword();
        // Each boss takes one hit, then the player is killed by damage far above any health.
        Host.Enter(sword, boss.gameObject); Host.Enter(sword, goblin.gameObject); level.player.GetComponent<PlayerController>().DamagePlayer(999999);
        // The black boss refills within 2.2 s, but the goblin's bar stays at 0.75, that is 30 of
        // 40, so the damage it took is kept.
        Assert.True(Until(() => bossFill.fillAmount == 1f, 2.2f)); Near(0.75f, fill.fillAmount);
        // Respawned, kills the goblin: gone at 1 s.
        Assert.True(Until(() => Level.Player() != null, 1f)); Step(); sword = Sword();
        // The old sword belonged to the dead player, so it was fetched again from the respawned
        // one; three more hits kill the goblin.
        for (int i = 0; i < 3; i++) Host.Enter(sword, goblin.gameObject);
        // The hammer goblin's death sound plays, and the devil's death sound never does.
        Assert.True(goblin.IsDead && Sound("HammerGoblinDeath").isPlaying && Sound("SmallOrangeDevilDeath").playCount == 0);
        // The goblin is still present after 0.9 s and gone within the 0.2 s after, which places
        // its removal at about 1 s.
        Assert.False(Until(() => goblin == null, 0.9f)); Assert.True(Until(() => goblin == null, 0.2f)); Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job11_HorseRiding()
    {
        Build("HorseStartRunSound", "HorseJumpSound"); Horse();
        // The stopper area at x 20 carries the HorseStoper tag. buttons[0] is the player's left
        // button, which is hidden while riding.
        GameObject stopper = Trig("Stopper", 20f, "HorseStoper"), player = level.player, leftButton = level.buttons[0].gameObject; Host.Load();
        var pc = player.GetComponent<PlayerController>(); Rigidbody2D body = horse.GetComponent<Rigidbody2D>();
        // camX is taken before mounting, to measure the camera's shift of 7 once the ride starts.
        Transform cam = level.cameraFollow.transform; Mount(player); Assert.True(actionBut.activeSelf && pc.canMount); float camX = cam.position.x;
        // Action stays down for one more frame and is then released; the mount must be complete
        // after that frame.
        Step(); Cpi.SetButtonUp("Action");
        Assert.True(pc.mounted && hcp.playerControlled && player.transform.parent == rider.transform && pc.myRB.isKinematic);
        Assert.True(pc.anim.GetBool("Riding") && In(pc, "RightMount") && Sound("HorseRunSound").isPlaying);
        Near(camX + 7f, cam.position.x);
        // Riding; right speeds up, Jump lifts.
        for (int i = 0; i < 25; i++) { Step(); Host.Move(body, Level.GroundTop); }
        // After 25 riding frames, each ending with Host.Move of the body to Level.GroundTop, the
        // horse must run at x speed 9 past x 7, with the horse's left button shown in place of the
        // player's.
        Near(9f, body.velocity.x); Assert.True(horse.transform.position.x > 7f && hLeft.activeSelf && !leftButton.activeSelf);
        // Holding right for one frame gives 12 in the following frame, and one frame later the
        // speed is back at 9.
        Assert.Equal(rider.transform.position, player.transform.position); Press("HorizontalRight"); Step(); Near(12f, body.velocity.x); Step();
        // Jump, held one frame, gives an upward speed of 10 in the next frame.
        Near(9f, body.velocity.x); Press("Jump"); Step(); Near(10f, body.velocity.y);
        Assert.True(hcp.anim.GetTrigger("Jump") && Sound("HorseJumpSound").isPlaying);
        // Stopper, dismount, camera back.
        Host.Enter(stopper, horse); Step();
        // Hitting the stopper shows the stop button instead of the action button, halts the horse
        // and stops the run sound.
        Assert.True(stopBut.activeSelf && !actionBut.activeSelf && hcp.endPoint && body.velocity == Vector2.zero && !Sound("HorseRunSound").isPlaying);
        // Dismounting unparents the player and puts it at child 2, the Dismount point.
        Press("ActionDismount"); Assert.Null(player.transform.parent); Assert.Equal(horse.transform.GetChild(2).position, player.transform.position);
        Assert.True(!pc.myRB.isKinematic && !pc.playerControlled && In(pc, "DisMount"));
        // Within 1.8 s the player is off the horse and the player's buttons are back; control
        // returns within a further 1.4 s.
        Assert.True(Until(() => !pc.mounted, 1.8f)); Assert.True(leftButton.activeSelf && !hLeft.activeSelf && !stopBut.activeSelf && !hcp.playerControlled);
        Assert.True(Until(() => pc.playerControlled, 1.4f)); Near(8.912f, cam.position.y); Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job12_HorseDeathAndPuzzles()
    {
        Build("HorseDieSound", "DoorOpeningSound"); Horse();
        // Puts a Laser, a LineRenderer and a 0.2 by 3 box on a new object at (x, 3), and appends
        // them as laser, LaserObject and Bx to the caller's name and value pairs.
        object[] Beam(float x, params object[] more)
        {
            GameObject go = Obj("Laser", x, 3f);
            return more.Concat(new object[] { "laser", Host.Add<Laser>(go), "LaserObject", Host.Add<LineRenderer>(go), "Bx", Host.Box(go, 0.2f, 3f) }).ToArray();
        }
        Animator A(GameObject go) => Host.Add<Animator>(go);
        GameObject lever = Trig("Lever", 6f), doorSwitch = Trig("DoorSwitch", 7f), door = Obj("Door", 12f), blade = Obj("Blade"), player = level.player;
        GameObject spin = Trig("Spin", 14f), fireHolder = Trig("FireHolder", 15f), trap = Trig("Trap", 16f, "SpinTrap"), riderCheck = Obj("RiderCheck", 16f, 1f, trap.transform);
        A(lever); var hl = Host.Add<HorseLaserOffOneButtonNormalWithoutCameraChange>(lever, Beam(10f, "ActionButton", Obj("B")));
        Transform up = Obj("Up", 12f, 5f).transform, down = Obj("Down", 12f).transform;
        // The door switch moves both doors between the same up point (12, 5) and down point (12,
        // 0).
        var hd = Host.Add<HorseDoorOpenCloseSlowMotion>(doorSwitch, "anim", A(doorSwitch), "door", door, "door2", Obj("Door2", 12f),
            "PointUP", up, "PointDown", down, "PointUP2", up, "PointDown2", down, "ActionButton", Obj("B"));
        // Four toggle buttons share one area at x 8, each with its own bare ActionButton object.
        var tb = Enumerable.Range(0, 4).Select(i => Host.Add<ToggleButton>(Trig("Toggle", 8f), "ActionButton", Obj("B"))).ToArray();
        var hp = Host.Add<HorseLeverPuzzle>(Obj("LeverPuzzle"), Beam(11f, "anim", A(Obj("A")), "anim2", A(Obj("A")), "anim3", A(Obj("A")), "anim4", A(Obj("A")),
            "TB", tb[0], "TB2", tb[1], "TB3", tb[2], "TB4", tb[3]));
        // The blade's Animator starts disabled; the spin trap must enable it when the horse
        // enters.
        Animator bladeAnim = A(blade); bladeAnim.enabled = false; Host.Add<OnTriggerOnHorseSpinTrap>(spin, "mv", blade, "gggm", level.gm);
        var fireSource = Host.Add<AudioSource>(fireHolder);
        Host.Add<HorseFireSound>(fireHolder, "audioClip", new AudioClip("Fire"), "audioSource", fireSource, "Scl", Host.Add<CanPlayFireHolderSound>(fireHolder));
        Host.Box(riderCheck, 4f, 3f); Host.Add<GetPlayerForHorseDeath>(riderCheck); GameObject skin = horse.transform.Find("Skin").gameObject;
        Collider2D box = horse.GetComponent<BoxCollider2D>(), capsule = horse.GetComponent<CapsuleCollider2D>(), circle = horse.GetComponent<CircleCollider2D>();
        // The trap at 16 is wired to the lever, the slow-motion door and the lever puzzle, all
        // checked as reset after the horse respawns at (1, 0.5).
        Host.Add<InstantDeathHorse>(trap, "horseSkin", skin, "horseCol1", box, "horseCol2", capsule, "horseCol3", circle, "HorseSpawnPoint", Obj("Spawn", 1f, 0.5f),
            "isLaserResetPresent", true, "Hl", hl, "isHorseSlowMotionDoorPresent", true, "HD", hd, "isHorsePuzzlePresent", true, "HPuz", hp);
        // leftSide set on the mount trigger makes the ride start from the left, as riderAtLeftSide
        // and the LeftMount state confirm.
        mount.GetComponent<MountHorse>().leftSide = true; Host.Load(); var pc = player.GetComponent<PlayerController>(); Mount(player);
        Press("Action"); Assert.True(pc.mounted && hcp.riderAtLeftSide && In(pc, "LeftMount"));
        // Fire sound, lever, door, lever puzzle.
        Host.Enter(fireHolder, player); Step(); Assert.True(fireSource.isPlaying); Host.Exit(fireHolder, player); Step();
        // The fire sound plays only while the player is in its area. The player then stands in
        // both the lever and the door switch, so one Action press works both.
        Assert.False(fireSource.isPlaying); Host.Enter(lever, player); Host.Enter(doorSwitch, player); Step(); Press("Action");
        Assert.True(hl.IsPressed && hl.anim.GetBool("active") && hd.anim.GetBool("active")); doorSwitch.SendMessage("DoorActivate");
        // Within 1.8 s the lever's laser, its box and its line must all be off.
        Assert.True(Until(() => !hl.laser.enabled, 1.8f)); Assert.False(hl.Bx.enabled || hl.LaserObject.enabled);
        Assert.True(door.transform.position.y > 0.1f && Sound("DoorOpeningSound").playCount == 1);
        // Enters a toggle, holds Vertical at 1 for one frame, then releases it and leaves the
        // area.
        void Toggle(ToggleButton t) { Host.Enter(t.gameObject, player); Step(); Cpi.SetAxis("Vertical", 1f); Step(); Cpi.SetAxis("Vertical", 0f); Host.Exit(t.gameObject, player); }
        // The first toggle alone leaves the puzzle laser on for 1.7 s; adding the fourth turns it
        // off within 1.7 s.
        Toggle(tb[0]); Assert.False(Until(() => !hp.laser.enabled, 1.7f)); Toggle(tb[3]); Assert.True(Until(() => !hp.laser.enabled, 1.7f));
        // Once the puzzle is solved, the first toggle and the puzzle's box are disabled.
        Assert.False(tb[0].enabled || hp.Bx.enabled);
        // Spin trap; death in mid-jump.
        Host.Enter(spin, horse); Assert.True(bladeAnim.enabled); Host.Enter(riderCheck, player); horse.SendMessage("jumpStart");
        // The rider check holds the player, and the horse dies in mid-jump on entering the trap.
        Host.Enter(trap, horse);
        Assert.True(hcp.HorseDead && !pc.mounted && player.transform.parent == null && !pc.myRB.isKinematic && level.gm.PlayerIsDead);
        Assert.True(!skin.activeSelf && !box.enabled && !circle.enabled && Sound("BloodSplit").isPlaying && Sound("HorseDieSound").isPlaying && !Sound("HorseRunSound").isPlaying); Step();
        // After one frame a HorseRagdoll exists and the player object has been destroyed.
        Assert.True(GameObject.FindWithTag("HorseRagdoll") != null && player == null);
        // The blade stops within 0.6 s, and the player's left button is shown again.
        Assert.True(Until(() => !bladeAnim.enabled, 0.6f) && level.buttons[0].gameObject.activeSelf);
        // 2 s later: respawn and resets.
        Assert.True(Until(() => skin.activeSelf, 1.5f)); Assert.Equal(new Vector3(1f, 0.5f), horse.transform.position);
        // After the respawn the box and capsule are enabled again, the circle stays disabled, and
        // the lever and its laser are back in their first state.
        Assert.True(box.enabled && capsule.enabled && !circle.enabled && !hl.IsPressed && hl.laser.enabled && hl.Bx.enabled && hl.LaserObject.enabled && !hl.anim.GetBool("active"));
        Assert.True(!hd.active && !hd.PLaySOund && !hd.anim.GetBool("active"));
        // After a further 2 s the horse must no longer be dead.
        Assert.True(hp.laser.enabled && hp.Bx.enabled && tb.All(t => t.enabled && !t.canActivate)); StandIn.RunFor(2f); Assert.False(hcp.HorseDead);
        // The re-armed puzzle stays so, and solves again.
        Assert.True(hp.laser.enabled && !hp.IsPressed && tb.All(t => !t.canActivate)); player = GameObject.FindWithTag("Player");
        // player was looked up again by tag because the old object was destroyed; the same two
        // toggles then solve the puzzle again.
        Toggle(tb[0]); Toggle(tb[3]); Assert.True(Until(() => !hp.laser.enabled, 1.7f) && hp.IsPressed);
        Assert.Empty(StandIn.exceptions);
    }
}
