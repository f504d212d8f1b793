using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using Xunit;

// Jobs 5-8: lethal traps, moving hazards, level reset on death, slow-motion switches.
public class TrapJobsTests : Fresh
{
    /// <summary>
    /// Job6 never builds a level, which is why it avoids Slow and Dies.
    /// </summary>
    Level level;

    /// <summary>
    /// Every object sits at the origin, so zones and the player overlap without positioning.
    /// </summary>
    static GameObject Make(string n, Transform parent = null, string tag = null) { return Host.Make(n, Vector3.zero, parent, tag); }

    /// <summary>
    /// Uses Host.Box's default kind of box, unlike Solid, which passes false.
    /// </summary>
    static GameObject Zone(string name, string tag = null)
    {
        GameObject go = Make(name, null, tag);
        Host.Box(go, 1, 1);
        return go;
    }

    /// <summary>
    /// Walks the array two at a time as field name then value. An odd count reads past the end at
    /// f[i + 1] and throws.
    /// </summary>
    static void Set(object o, params object[] f) { for (int i = 0; i < f.Length; i += 2) StandIn.SetField(o, (string)f[i], f[i + 1]); }

    static Moveloop Mover()
    {
        GameObject m = Make("Mover");
        return Host.Add<Moveloop>(m, "anim", Host.Add<Animation>(m));
    }

    // A slow-motion switch: a trigger zone with its animator, effect and action button.
    T Slow<T>(object targets) where T : MonoBehaviour
    {
        // tilltime 1 s, SlowMotionSpeed 0.3 and PrevDoorSlowSpeed 2 are the values Job8 expects:
        // 0.3 while slowed and 2 after more than a second. Targets are typed object because most
        // switches take an array and the falling-platform switch takes one script.
        GameObject go = Zone(typeof(T).Name);
        return Host.Add<T>(go, "anim", Host.Add<Animator>(go), "ActionButton", Make("Action", go.transform),
            "slowMotionEffect", Host.Add<ColorCorrectionLookup>(Make("Effect", go.transform)),
            "sceneFader", level.gm.scenefader, "tilltime", 1f, "SlowMotionSpeed", 0.3f, "PrevDoorSlowSpeed", 2f, "reffScriptt", targets);
    }

    // A solid trap whose collider becomes a trigger once it has killed.
    static BoxCollider2D Solid<T>(GameMaster g) where T : MonoBehaviour
    {
        GameObject go = Make(typeof(T).Name);
        BoxCollider2D box = Host.Box(go, 1, 1, false);
        T t = Host.Add<T>(go, "colider", box);
        // The laser-puzzle drop trap is built with no GameMaster, so g is set only when one is
        // given.
        if (g != null) Set(t, "g", g);
        return box;
    }

    void Dies(Action<GameObject> hit)
    {
        GameObject p = Level.Player();
        // Lives are read before the hit, so the check is for exactly one life lost. The null test
        // uses Unity's equality for destroyed objects.
        int lives = level.stats.RemainingLives;
        hit(p);
        StandIn.Step();
        Assert.True(p == null && level.gm.PlayerIsDead && level.stats.RemainingLives == lives - 1);
    }

    // After spawnDelay and the second the respawn flag is up.
    static void Respawn()
    {
        StandIn.RunFor(3.2f);
        Assert.NotNull(Level.Player());
    }

    [Fact]
    public void Job5_LethalTraps()
    {
        // Twenty saved lives leave room for the seven deaths this test causes.
        PlayerPrefs.SetInt("SavedLife", 20);
        level = Level.Build();
        GameObject guard = Make("Guard");
        Host.Add<PlayerDeadDestroyObj>(Make("Guarded"), "DestroyObj", guard);
        BoxCollider2D dash = Solid<InstantDeathPlayerDash>(level.gm), dashAnim = Solid<InstantDeathPlayerDashWhileOnlyDashAnimation>(level.gm),
            drop = Solid<InstantDeathDashPlayerForLaserKillDropObjectPuzzle>(null);
        GameObject fire = Make("FireTrap");
        var capsule = Host.Add<CapsuleCollider2D>(fire);
        Host.Add<InstantDeathPlayerFire>(fire, "colider", capsule, "g", level.gm);
        GameObject particles = Make("Particles"), fireL16 = Make("FireL16"), shelter = Zone("Shelter");
        Host.Add<InstantDeathParticleCollider>(particles);
        Host.Add<InstantDeathParticleColliderFireL16>(fireL16, "ProtScript", Host.Add<CheckIfPlayerProtecedFromFireL16>(shelter));
        GameObject burning = Zone("Burning"), torch = Zone("Torch", "Fire"), restart = Zone("Restart");
        var flames = Host.Add<ParticleSystem>(burning);
        Host.Add<PlayerOnFire>(burning, "OnFire", flames);
        Host.Add<InstantDeathPlayer>(restart, "restartLevel", true, "namelvl", "Level1");
        Host.Load();
        // The fire starts stopped: the first Step halts it, and only a Fire-tagged object entering
        // the zone restarts it.
        flames.Play();
        StandIn.Step();
        Assert.False(flames.isPlaying);
        Host.Enter(torch, burning);
        Assert.True(flames.isPlaying && guard != null);

        Dies(p => Host.Enter(p, level.spikes));
        Assert.Equal(1, Sound("BloodSplit").playCount);
        Assert.True(guard == null);
        Respawn();
        Dies(p => Host.Collide(p, dash.gameObject));
        // A trap that killed turns its collider into a trigger, and the respawn turns it back.
        Assert.True(dash.isTrigger);
        Respawn();
        Assert.False(dash.isTrigger);

        // A walking player passes the dash-only trap and opens it until a respawn.
        Host.Collide(Level.Player(), dashAnim.gameObject);
        StandIn.Step();
        Assert.True(Level.Player() != null && dashAnim.isTrigger);
        Dies(p => Host.Collide(p, fire));
        Assert.True(capsule.isTrigger);
        Respawn();
        Assert.False(capsule.isTrigger || dashAnim.isTrigger);
        // The Step after playing Dash lets the animator report the dash state before the collision
        // is checked.
        Dies(p => { p.GetComponent<Animator>().Play("Dash"); StandIn.Step(); Host.Collide(p, dashAnim.gameObject); });
        Respawn();
        Dies(p => Host.Collide(p, drop.gameObject));
        Assert.True(drop.isTrigger);
        Respawn();
        Dies(p => particles.SendMessage("OnParticleCollision", p));
        Respawn();

        GameObject q = Level.Player();
        // Staying in the shelter marks the player protected, so the FireL16 particles spare them.
        // Leaving it first makes the same hit fatal.
        shelter.SendMessage("OnTriggerStay2D", q.GetComponent<Collider2D>());
        fireL16.SendMessage("OnParticleCollision", q);
        StandIn.Step();
        Assert.True(q != null);
        Dies(p => { Host.Exit(p, shelter); fireL16.SendMessage("OnParticleCollision", p); });
        Respawn();

        // A restart zone with restartLevel loads Level1 within 1.2 s. The old scene's GameMaster
        // and spikes are destroyed with it.
        Host.Enter(Level.Player(), restart);
        StandIn.Step();
        Assert.True(level.gm.PlayerIsDead);
        StandIn.RunFor(1.2f);
        Assert.True(level.gm == null && level.spikes == null);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job6_MovingHazards()
    {
        // The player is a tagged zone, so it carries a collider of its own for Enter and Exit.
        GameObject player = Zone("Player", "Player");
        GameObject holder = Zone("FireHolder"), flame = Make("Flame", holder.transform);
        flame.SetActive(false);
        var cap = Host.Add<CapsuleCollider2D>(holder);
        cap.enabled = false;
        var src = Host.Add<AudioSource>(holder);
        Host.Add<FireTimed>(holder, "objectToActivate", flame, "audioClip", new AudioClip("Fire"), "audioSource", src,
            "Scl", Host.Add<CanPlayFireHolderSound>(holder), "colider", cap, "DashActDelat", 0.5f);
        GameObject thrower = Make("Thrower");
        var jet = Host.Add<ParticleSystem>(thrower);
        var jetBox = Host.Box(thrower, 1, 1);
        Host.Add<flameThrow>(thrower, "flameThrower", jet, "m_Collider", jetBox);
        GameObject plat = Zone("FallingPlatform");
        var platBody = Host.Add<Rigidbody2D>(plat, "bodyType", RigidbodyType2D.Kinematic);
        Host.Add<FallingPlatform>(plat, "fallDelay", 0.5f);
        var loop = Mover();
        // posDiff (0, 4) is checked below as y = 2·(sin t + 1), so it swings between 0 and 4.
        // SpinSpeed 3 is checked as the cutter animation's speed.
        Set(loop, "posDiff", new Vector3(0, 4), "SpinSpeed", 3f);
        var blade = Host.Add<PendulumBlade>(Make("Blade"));
        var spin = Host.Add<Spin>(Make("Spin"), "localAxis", Vector3.forward);
        var meteorBody = Host.Add<Rigidbody>(Make("Meteor"));
        Host.Add<FairyMeteorAddForceDemo>(meteorBody.gameObject, "strength", 5, "direction", Vector3.right);
        var rot = Host.Add<FanRotate>(Make("Fan"));
        var check = Host.Add<FanColliderCheck>(rot.gameObject);
        // The BlockItem box sits at z = 50, away from the fan.
        var block = Host.Add<BoxCollider>(Host.Make("Box", new Vector3(0, 0, 50), null, "BlockItem"));
        var horseTrap = Host.Add<Animation>(Make("HorseTrap"));
        Host.Add<SpinSpeedHorseTarpYDirColord>(horseTrap.gameObject, "anim", horseTrap);
        GameObject arrow = Zone("Arrow");
        // Rotated 90°, the arrow's velocity is checked along y. With ArrowSpeed 2 the expected
        // value is 2·t / 0.02, which is 100 at t = 1.
        arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
        var arrowBody = Host.Add<Rigidbody2D>(arrow);
        Host.Add<Arrow>(arrow, "ArrowSpeed", 2f);
        Host.Add<Test>(Make("Spawner"), "testObject", Host.Prefab("Spark", "Spark"));
        Host.Load();

        Host.Enter(player, holder);
        // Holding the mouse fires the flamethrower at emission 40 with its collider on. Releasing
        // it drops both to zero.
        Input.SetMouseButton(0, true);
        Input.PressKey(KeyCode.Space);
        StandIn.Step();
        Assert.True(jet.emissionRate == 40 && jetBox.enabled);
        Assert.True(loop.anim["Anim_TrapCutter_Play"].speed == 3 && horseTrap["Anim_TrapCutter_Play"].speed == 2);
        Assert.Equal(new Vector3(5, 0, 0), meteorBody.velocity);
        GameObject spark = GameObject.FindWithTag("Spark");
        Vector3 s = spark.transform.position;
        // The spawned spark must fall in the box x in [-20, 20), y in [-15, 15), z in [0, 30).
        Assert.True(s.x >= -20 && s.x < 20 && s.y >= -15 && s.y < 15 && s.z >= 0 && s.z < 30);
        Input.SetMouseButton(0, false);
        Host.Enter(player, plat);
        // Without timeSlow, a blocking item marks neither the fan nor its check as blocked.
        rot.SendMessage("OnTriggerEnter", block);
        StandIn.Step();
        Assert.False(jetBox.enabled || jet.emissionRate != 0 || rot.Blocked || check.Blocked);

        StandIn.RunFor(1.16f);
        float t = Time.time;
        Assert.True(flame.activeSelf && src.isPlaying && !cap.enabled && !platBody.isKinematic);
        // Each motion is checked against Time.time: blade 75·sin(1.5t), spin 360t mod 360, fan 10t
        // degrees.
        Assert.Equal(2 * (Mathf.Sin(t) + 1), loop.transform.position.y, 3);
        Assert.Equal(75 * Mathf.Sin(1.5f * t), blade.transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(360 * t % 360, spin.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(10 * t, rot.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(2 * t / 0.02f, arrowBody.velocity.y, 1);
        rot.timeSlow = check.timeSlow = true;
        // With timeSlow on, the block takes effect. The fan angle still equals 10·t from the
        // earlier time, so it did not turn during this Step.
        rot.SendMessage("OnTriggerEnter", block);
        StandIn.Step();
        Assert.True(rot.Blocked && check.Blocked);
        Assert.Equal(10 * t, rot.transform.rotation.eulerAngles.z, 1);

        StandIn.RunFor(0.6f);
        // 0.6 s later the fire collider is on and the platform is still there. After 2.6 s more
        // the fire cycle is off and the platform is gone.
        Assert.True(cap.enabled && plat != null);
        StandIn.RunFor(2.6f);
        Assert.True(!flame.activeSelf && !src.isPlaying && !cap.enabled && plat == null && spark != null);
        Host.Enter(arrow, player);
        StandIn.RunFor(0.8f);
        // The arrow is destroyed after hitting the player, and the spark is gone within 0.8 s.
        Assert.True(flame.activeSelf && arrow == null && spark == null);
        float a = spin.transform.rotation.eulerAngles.z;
        // Shorter frames give finer steps. At 360° per second, 0.25 s should add 90°, and adding
        // 360 before the modulo keeps a wrap past 0 positive.
        StandIn.frameTime = 0.01f;
        StandIn.RunFor(0.25f);
        Assert.Equal(90f, (spin.transform.rotation.eulerAngles.z - a + 360) % 360, 1);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job7_LevelResetOnDeath()
    {
        level = Level.Build();
        GameMaster g = level.gm;
        var blade = Host.Add<PendulumBlade>(Make("Blade"));
        var mover = Mover();
        var sl = Slow<SlowMotionForPendulum>(new[] { blade });
        var trap = Slow<SlowMotionForTrap>(new[] { mover });
        GameObject las = Make("Laser"), fix = Make("DeathLaserFix"), lzone = Zone("LaserOn");
        var lr = Host.Add<LineRenderer>(las);
        var laser = Host.Add<Laser>(las, "MaxDistance", 10f);
        var lbox = lzone.GetComponent<BoxCollider2D>();
        var gate = Host.Box(Make("Gate"), 1, 1, false);
        var lon = Host.Add<OnTriggerEnterLaserOn>(lzone, "laser", laser, "Linerenderer", lr, "DeathLaserFix", fix, "colider", lbox);
        // The laser trigger points at itself, so the GameMaster's reset can re-enable it.
        lon.TriggerScript = lon;
        GameObject oldPlat = Host.Make("FallPlat", new Vector3(30, 1), null, "FallPlat");
        // Four spawn points at x 30–33, y 2. After the reset, one falling platform stands at each
        // of them, replacing the one at (30, 1).
        var sp = Enumerable.Range(0, 4).Select(i => Host.Make("Spawn", new Vector3(30 + i, 2)).transform).ToArray();
        GameObject rope = Make("Rope", null, "Rope"), link = Make("Link", null, "Link");
        Host.Make("PointDown", new Vector3(40, 0), null, "PointDown");
        GameObject fplat = Host.Make("FPlatform", new Vector3(40, 5), null, "FPlatform");
        Host.Add<Rigidbody2D>(fplat);
        GameObject killer = Zone("KillLaser", "KillRopeObject");
        var cutter = Host.Add<RopeCutterWithPlatfromFallTrigger>(killer, "Cut", true, "StopCut", true);
        var fsl = Slow<SlowMotionForFallingPlatform>(Host.Add<PlatformMove>(fplat, "RefScript", cutter));
        GameObject fPrefab = Host.Prefab("FPlatform", "FPlatform");
        Host.Add<PlatformMove>(fPrefab);
        GameObject waveTrig = Make("Wave", null, "WaveSpawnerTrigger"), enemy = Make("Enemy", null, "Enemy");
        var wave = Host.Add<TriggerStartEnemyWave>(waveTrig, "colider", Host.Box(waveTrig, 1, 1, false),
            "waveObjects", new[] { Host.Prefab("Spawner", "WaveSpawner"), Host.Prefab("Wall", "Restriction") }, "spawnPoints", sp);
        GameObject adZone = Zone("Ad"), boss = Zone("BossSong");
        var ad = Host.Add<OnTriggerShowAdCanvas>(adZone, "AdCanvas", Make("AdCanvas", adZone.transform), "StopShowCanvas", false);
        // Gives the GameMaster every object its death reset touches: slow switches and their
        // targets, laser parts and colliders, falling platforms and spawns, the rope platform,
        // enemies, ad zones and the boss song.
        Set(g, "Sl", sl, "reffScriptt", new[] { blade }, "isSlowMotionSpinTrapPresent", true, "SlTrap", new[] { trap }, "reffScripttt", new[] { mover },
            "laser", new[] { laser }, "Linerenderer", new[] { lr }, "DeathLaserFix", new[] { fix }, "TriggerScript", new[] { lon },
            "ResetLas", true, "colider1", lbox, "colider2", gate,
            "FallingPlatOverSpikesExists", true, "FallingPlatform", Host.Prefab("FallPlat", "FallPlat"),
            "spawnPoint1", sp[0], "spawnPoint2", sp[1], "spawnPoint3", sp[2], "spawnPoint4", sp[3],
            "Fid", true, "FplatformPrefab", fPrefab, "FplatformSpawnpoint", sp[0], "KillLaserObject", killer, "FPlatformSl", fsl,
            "enemy", new GameObject[0], "ADRS", new[] { ad }, "IsBossLevel", true, "TrigBosSong", Host.Add<OnTriggerPlayBossLevelSong>(boss));
        Host.Load();
        killer.SetActive(false);
        // The camera follow is turned off here so the reset can be seen turning it back on.
        level.cameraFollow.enabled = false;
        StandIn.Step();
        GameObject p = Level.Player();
        // Entering every zone, touching the wave trigger and pressing Action puts each system into
        // its active state before the death.
        foreach (GameObject z in new[] { sl.gameObject, trap.gameObject, fsl.gameObject, lzone, boss }) Host.Enter(p, z);
        Host.Collide(p, waveTrig);
        CrossPlatformInputManager.SetButtonDown("Action");
        StandIn.Step();
        Assert.True(!sl.canActivate && !trap.canActivate && !fsl.canActivate && blade._speed == 0.3f && laser.enabled && fix.activeSelf);
        Assert.True(!lbox.isTrigger && g.asigned && g.Fplatform == fplat && g.link1 == link && wave.colider.isTrigger && !Sound("LevelSong").isPlaying);

        Host.Enter(p, level.spikes);
        StandIn.Step();
        // dynamic lets one check read the same member names on the three unrelated switch types.
        foreach (dynamic w in new object[] { sl, trap, fsl }) Assert.True(w.canActivate && !w.active && !w.slowMotionEffect.enabled && !w.anim.GetBool("ActiveSlow"));
        Assert.Equal(2f, blade._speed);
        Assert.Equal(2f, mover.speed);
        // The reset turns the laser off, reopens its trigger, and turns gate and laser-zone
        // colliders back into triggers.
        Assert.True(!laser.enabled && !lr.enabled && !fix.activeSelf && lon.enabled && lbox.isTrigger && gate.isTrigger);
        GameObject newPlat = GameObject.FindWithTag("FPlatform");
        // The rope platform and its link are destroyed and a fresh FPlatform is spawned at the
        // first spawn point. The cutter's flags are cleared and the kill laser deactivated.
        Assert.True(fplat == null && link == null && rope.activeSelf && !killer.activeSelf && !cutter.Cut && !cutter.StopCut);
        Assert.True(newPlat.transform.position == sp[0].position);
        Assert.True(GameObject.FindWithTag("WaveSpawner") == null && GameObject.FindWithTag("Restriction") == null && enemy != null);
        Assert.True(wave.enabled && !wave.Instantiate && !wave.colider.isTrigger && ad.StopShowCanvas && level.cameraFollow.enabled);
        // Within a second, the enemies and the old falling platform are destroyed and the
        // GameMaster points at the new FPlatform. By 2.1 s the player is back, the boss song is
        // off and the level song plays.
        StandIn.RunFor(1f);
        Assert.True(enemy == null && oldPlat == null && g.Fplatform == newPlat);
        StandIn.RunFor(1.1f);
        Assert.NotNull(Level.Player());
        Assert.Equal(sp.Select(t => t.position), GameObject.FindGameObjectsWithTag("FallPlat").Select(f => f.transform.position));
        Assert.True(!g.TrigBosSong.playBossSong && Sound("LevelSong").isPlaying);
        Assert.Empty(StandIn.exceptions);
    }

    TimeDoor Door(string name)
    {
        GameObject d = Make(name);
        // All of the door's up and down points are the door's own transform, so only its speed
        // matters to these tests.
        return Host.Add<TimeDoor>(d, "anim", Host.Add<Animator>(d), "ActionButton", Make("Action", d.transform),
            "Door", d, "pointUP", d.transform, "pointDOWN", d.transform, "TimerImg", Make("Timer", d.transform));
    }

    [Fact]
    public void Job8_SlowMotionSwitches()
    {
        level = Level.Build();
        GameObject p = Level.Player();
        // A 3D collider is needed because the fan zone gets OnTriggerEnter with a 3D collider.
        var body3d = p.AddComponent<BoxCollider>();
        var blade = Host.Add<PendulumBlade>(Make("Blade"));
        var mover = Mover();
        GameObject fp = Make("FPlatform", null, "FPlatform");
        var cutter = Host.Add<RopeCutterWithPlatfromFallTrigger>(Make("Cutter"), "myRB", Host.Add<Rigidbody2D>(fp));
        var plat = Host.Add<PlatformMove>(fp, "RefScript", cutter, "PointDown", fp.transform);
        GameObject hd = Make("HorseDoor");
        Transform h = hd.transform;
        var horseDoor = Host.Add<HorseDoorOpenCloseSlowMotion>(hd, "anim", Host.Add<Animator>(hd), "ActionButton", Make("Action", h),
            "door", hd, "door2", hd, "PointUP", h, "PointDown", h, "PointUP2", h, "PointDown2", h);
        var sp = Slow<SlowMotionForPendulum>(new[] { blade });
        var st = Slow<SlowMotionForTrap>(new[] { mover });
        var sf = Slow<SlowMotionForFallingPlatform>(plat);
        var sh = Slow<ActivateSlowMotionHorseDoorOpenClose>(new[] { horseDoor });
        TimeDoor door1 = Door("TimeDoor1"), door2 = Door("TimeDoor2");
        GameObject slowZone = Zone("SlowMotion"), fan = Make("Fan"), fanZone = Make("FanZone");
        // The doors slow to their own DoorSlowSpeed (0.1 and 0.2), and the fan returns to 10
        // rather than 2.
        Host.Add<SlowMotion>(slowZone, "refScript", door1, "tilltime", 1f, "DoorSlowSpeed", 0.1f, "PrevDoorSlowSpeed", 2);
        Host.Add<Opsive.ThirdPersonController.ActivateSlowMotion>(door2.gameObject, "tilltime", 1f, "DoorSlowSpeed", 0.2f, "PrevDoorSlowSpeed", 2);
        var fanRot = Host.Add<FanRotate>(fan);
        Host.Add<ActivateSlowMotionForFan>(fanZone, "fan", fan, "tilltime", 1f, "PrevDoorSlowSpeed", 10);
        Host.Load();
        StandIn.Step();
        foreach (GameObject z in new[] { sp.gameObject, st.gameObject, sf.gameObject, sh.gameObject, slowZone }) Host.Enter(p, z);
        fanZone.SendMessage("OnTriggerEnter", body3d);
        StandIn.Step();
        Assert.True(sp.ActionButton.activeSelf && sh.ActionButton.activeSelf);

        CrossPlatformInputManager.SetButtonDown("Action");
        // Action is pressed through both CrossPlatformInputManager and Input in the same frame
        // before the Step.
        Input.PressButton("Action");
        StandIn.Step();
        Func<float[]> speeds = () => new[] { blade._speed, mover.speed, plat.speed, horseDoor.Door2speed, door1.speed, door2.speed, fanRot.speed };
        // The first four targets run at the switches' 0.3 and the doors at 0.1 and 0.2. The fan
        // runs at 1 while slowed.
        Assert.Equal(new[] { 0.3f, 0.3f, 0.3f, 0.3f, 0.1f, 0.2f, 1f }, speeds());
        Assert.True(fanRot.timeSlow && sp.slowMotionEffect.enabled && sp.anim.GetBool("ActiveSlow") && !sp.canActivate && !sh.canActivate);
        // A second press while slowed neither restarts nor ends the slowdown.
        StandIn.RunFor(0.6f);
        CrossPlatformInputManager.SetButtonDown("Action");
        Input.PressButton("Action");
        StandIn.RunFor(0.6f);
        // 1.2 s in total exceeds the 1 s tilltime, so every target is back at its previous speed:
        // 2, or 10 for the fan. The switches can be activated again.
        Assert.Equal(new[] { 2f, 2f, 2f, 2f, 2f, 2f, 10f }, speeds());
        Assert.True(!fanRot.timeSlow && !sp.slowMotionEffect.enabled && !sp.anim.GetBool("ActiveSlow") && sp.canActivate && sh.canActivate);
        Assert.Empty(StandIn.exceptions);
    }
}
