/*
 * Exercises the player: running, jumping, dashing, the sword combo, damage and healing, death with
 * respawn and game over, and PlayerStats loading and clamping. The tests drive a built Level one
 * level.Frame at a time. Input comes through Level.Press/Release and CrossPlatformInputManager
 * axes. Expected speeds are the tuning values multiplied by the 0.02 s step noted in the comments.
 * Spawn and HealthPickup add trigger objects to the running level and call Host.Load where a
 * component must start.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerJobsTests : Fresh
{
    /// <summary>
    /// The 1e-4 margin stops float drift from adding a frame; with a 0.02 s frame, Run(level,
    /// 0.04f) runs exactly two frames.
    /// </summary>
    static void Run(Level level, float seconds) { for (float t = 0; t < seconds - 1e-4f; t += StandIn.frameTime) level.Frame(); }

    /// <summary>
    /// Holds the button for one frame only, so a single Update sees one press.
    /// </summary>
    static void Press(Level level, string button) { Level.Press(button); level.Frame(); Level.Release(button); }

    /// <summary>
    /// Reads the first Image under the status object, the health bar fill.
    /// </summary>
    static float Fill(Level level) { return level.statusObject.GetComponentInChildren<Image>().fillAmount; }

    static string HealthText(Level level) { return level.statusObject.GetComponentInChildren<Text>().text; }

    // A scene object loaded into the running level, with a trigger box.
    static GameObject Spawn(string name, Vector3 position, string tag = null)
    {
        GameObject go = Host.Make(name, position, null, tag);
        Host.Box(go, 1f, 1f);
        return go;
    }

    // A health pickup as the scenes hold it: the trigger is a child, the whole pickup goes when used.
    static GameObject HealthPickup(int amount)
    {
        GameObject parent = Host.Make("HealthPickup", new Vector3(2, 0.5f));
        GameObject trigger = Host.Make("Trigger", new Vector3(2, 0.5f), parent.transform);
        Host.Box(trigger, 0.5f, 0.5f);
        Host.Add<HealthPowerUp>(trigger, "multiplier", amount);
        Host.Load();
        return trigger;
    }

    [Fact]
    public void Job1_RunJumpDash()
    {
        Level level = Level.Build();
        GameObject p = level.player;
        var pc = p.GetComponent<PlayerController>();
        var body = p.GetComponent<Rigidbody2D>();
        // Nulling the references makes the test check that Start finds the Rigidbody2D and
        // Animator again.
        pc.myRB = null; pc.anim = null; // left for Start to find, as a prefab may
        level.Frame();
        Assert.True(pc.isGrounded && pc.myRB == body);

        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        level.Frame(); // Update reads the axis, the next FixedUpdate moves
        level.Frame();
        Assert.Equal(8f, body.velocity.x, 3); // 1 * runSpeed 400 * fixed step 0.02
        float x = p.transform.position.x;
        level.Frame();
        Assert.True(p.transform.position.x > x);
        CrossPlatformInputManager.SetAxis("Horizontal", -1f);
        // Two frames with the axis reversed flip the velocity to -8 and the facing to the left.
        Run(level, 0.04f);
        Assert.Equal(-8f, body.velocity.x, 3);
        Assert.False(pc.facingRightt);
        Assert.True(p.transform.localScale.x < 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);

        Press(level, "Jump");
        level.Frame();
        Assert.True(body.velocity.y > 11f && p.transform.position.y > 0.6f); // jumpForce 600 * 0.02 = 12
        Assert.True(Sound("JumpSound").isPlaying);
        Assert.False(pc.isGrounded);
        Run(level, 0.1f);
        float vy = body.velocity.y;
        Press(level, "Jump");
        level.Frame();
        // A second press in the air adds no lift; gravity keeps lowering the vertical speed.
        Assert.True(body.velocity.y < vy); // no jump in the air
        Run(level, 1f);
        Assert.True(pc.isGrounded);
        // Landing puts the player back at y 0.5 and grounded, with the landing sound.
        Assert.Equal(0.5f, p.transform.position.y, 3);
        Assert.True(Sound("JumpLandSound").isPlaying);

        x = p.transform.position.x;
        Press(level, "Dash");
        level.Frame();
        Assert.Equal(-20f, body.velocity.x, 3); // facing left: dashSpeed 1000 * 0.02
        Assert.True(pc.anim.GetTrigger("Dash"));
        Assert.True(Sound("DashSound").isPlaying);
        Run(level, 0.4f);
        Assert.Equal(0f, body.velocity.x, 3);
        // 20 units per second for 0.2 s is 4 units; the range allows for whole-frame steps.
        Assert.InRange(x - p.transform.position.x, 3.8f, 4.5f); // 20 u/s for startDashTime 0.2 s
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        Run(level, 0.04f);
        Assert.True(pc.facingRightt && p.transform.localScale.x > 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);

        GameObject pad = Spawn("JumpPad", p.transform.position);
        // Entering the pad raises jumpForce from 600 to 900 (900 × 0.02 = 18, so vy must pass 17);
        // leaving restores PrevJumpForce 600.
        Host.Add<ForceJump>(pad, "PrevJumpForce", 600f, "ForceJumpForce", 900f);
        Host.Load();
        Host.Enter(p, pad);
        Assert.Equal(900f, pc.jumpForce);
        Press(level, "Jump");
        level.Frame();
        Assert.True(body.velocity.y > 17f);
        Host.Exit(p, pad);
        Assert.Equal(600f, pc.jumpForce);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job2_SwordCombo()
    {
        Level level = Level.Build();
        GameObject p = level.player;
        var pc = p.GetComponent<PlayerController>();
        Animator anim = pc.anim;
        level.Frame();

        Press(level, "Attack");
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("combo1"));
        Press(level, "Attack");
        // Pressing during combo1 chains to combo2, and again to combo3; without another press
        // combo3 returns to Idle.
        Run(level, 0.45f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("combo2"));
        Press(level, "Attack");
        Run(level, 0.45f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("combo3"));
        Run(level, 0.5f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Press(level, "Attack");
        Run(level, 0.45f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")); // a lone attack plays combo1 only

        Collider2D sword = pc.SwordCollider;
        anim.SetFloat("speed", 1f);
        // State-machine behaviours are called directly with a default state info. On enter, Attack
        // is set and speed zeroed; on exit, Attack, the sword collider and the attack trigger are
        // all cleared.
        new AttackBehaviour().OnStateEnter(anim, default, 0);
        Assert.True(pc.Attack);
        Assert.Equal(0f, anim.GetFloat("speed"));
        anim.SetTrigger("attack");
        new AttackBehaviour().OnStateExit(anim, default, 0);
        Assert.False(pc.Attack || sword.enabled || anim.GetTrigger("attack"));
        sword.enabled = true;
        new AttackBehaviourr().OnStateExit(anim, default, 0);
        Assert.False(sword.enabled);
        sword.enabled = true;
        pc.attack = true;
        // Entering the jump state disables the sword and clears the attack flag.
        new JumpBehaviour().OnStateEnter(anim, default, 0);
        Assert.False(sword.enabled || pc.attack);

        // The sword meets an enemy whose damage sources hold its tag.
        GameObject boss = Spawn("Boss", new Vector3(1.5f, 0.5f), "Enemy");
        Host.Add<Animator>(boss);
        GameObject barObject = Host.Make("EnemyHealthBarCanvas", new Vector3(1.5f, 2f), boss.transform);
        Host.Add<Canvas>(barObject);
        Image bossBar = Host.Add<Image>(barObject);
        var stat = new Stat();
        StandIn.SetField(stat, "bar", Host.Add<BarScript>(barObject, "content", bossBar));
        // The boss health Stat starts at 100 of 100, so a normal 10-point hit leaves the bar at
        // 0.9.
        StandIn.SetField(stat, "maxVal", 100f);
        StandIn.SetField(stat, "currentVal", 100f);
        Host.Add<SmallOrangeDevil>(boss);
        Host.Add<EnemyBoss>(boss, "healthStat", stat, "damageSources", new List<string> { "Sword" }, "Gmm", level.gm);
        Host.Add<SwordCollider>(sword.gameObject, "targetTag", "Enemy");
        Host.Load();
        level.Frame();
        sword.enabled = true;
        Host.Enter(sword.gameObject, boss);
        // The sword collider switches off after a hit, so one swing counts once.
        Assert.False(sword.enabled);
        Assert.Equal(0.9f, bossBar.fillAmount, 3);
        // ComboDamage marks the next hit as strong: it costs 20, taking 90 to 70 (fill 0.7), and
        // clears the flag.
        p.SendMessage("ComboDamage");
        Assert.True(pc.LastStrongAttack);
        sword.enabled = true;
        Host.Enter(sword.gameObject, boss);
        Assert.Equal(0.7f, bossBar.fillAmount, 3); // the strong hit costs 20
        Assert.False(pc.LastStrongAttack);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job3_DamageAndHealth()
    {
        Level level = Level.Build();
        GameObject p = level.player;
        var pc = p.GetComponent<PlayerController>();
        level.Frame();
        Assert.Equal("100/100", HealthText(level));

        StandIn.SetField(pc, "damageSources", new List<string> { "EnemyAttack" });
        GameObject blade = Spawn("Blade", new Vector3(1, 0.5f), "EnemyAttack");
        GameObject trap = Spawn("Thorns", new Vector3(1, 0.5f));
        // SpecificDam makes the thorns take a set 25 instead of killing: 90 becomes 65 and the
        // player stays.
        Host.Add<InstantDeathPlayer>(trap, "SpecificDam", true, "SpecificDamage", 25);
        Host.Load();
        // The blade's EnemyAttack tag is in damageSources, so it costs 10 health, plays the hit
        // sound and sets the damage trigger.
        Host.Enter(blade, p);
        Assert.Equal(90, level.stats.curHealth);
        Assert.Equal(0.9f, Fill(level), 3);
        Assert.Equal("90/100", HealthText(level));
        Assert.True(Sound("PlayerHit").isPlaying);
        Assert.True(pc.anim.GetTrigger("damage"));
        Host.Enter(p, trap);
        Assert.Equal(65, level.stats.curHealth);
        Assert.Equal("65/100", HealthText(level));
        Assert.NotNull(Level.Player());

        GameObject pickup = HealthPickup(20);
        level.Frame();
        // The pickup heals by its multiplier of 20: 65 becomes 85.
        Host.Enter(p, pickup);
        Assert.Equal(85, level.stats.curHealth);
        Assert.Equal(0.85f, Fill(level), 3);
        Assert.Equal("85/100", HealthText(level));
        level.Frame();
        // Unity's overloaded null check accepts a destroyed parent as well as a missing one.
        Assert.True(pickup.transform.parent == null || !pickup.transform.parent.gameObject);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job4_DeathRespawnLivesGameOver()
    {
        Level level = Level.Build();
        GameObject first = level.player;
        level.Frame();
        Assert.Equal(2, level.stats.RemainingLives);

        Host.Enter(first, level.checkpoint);
        level.Frame();
        Assert.Same(level.checkpoint.transform, level.gm.currentCheckpoint);
        // The checkpoint's second child is switched on when reached.
        Assert.True(level.checkpoint.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Sound("CheckPointFireSound").isPlaying);

        Vector3 deathPlace = first.transform.position;
        Host.Enter(first, level.spikes);
        Assert.True(level.gm.PlayerIsDead);
        Assert.Equal(1, level.stats.RemainingLives);
        Assert.True(Sound("PlayerDeath").isPlaying && Sound("BloodSplit").isPlaying);
        level.Frame();
        // The dead player is gone by the next frame, and a ragdoll is left where it died.
        Assert.False(first);
        GameObject ragdoll = GameObject.FindWithTag("Ragdoll");
        Assert.NotNull(ragdoll);
        Assert.True(ragdoll.transform.position == deathPlace);
        Image fade = level.gameOverUI.transform.parent.Find("Fader").GetComponent<Image>();
        Run(level, 1.1f);
        // Around 1.1 s after death, the fader is almost opaque and no player exists yet.
        Assert.True(fade.color.a > 0.9f);
        Assert.Null(Level.Player());

        Run(level, 1f);
        GameObject second = Level.Player();
        Assert.NotNull(second);
        Assert.False(level.gm.PlayerIsDead);
        // The new player appears at x 10 after about 2.1 s, with its own Rigidbody2D wired in.
        Assert.True(Mathf.Abs(second.transform.position.x - 10f) < 0.01f);
        Assert.Same(second.GetComponent<Rigidbody2D>(), second.GetComponent<PlayerController>().myRB);
        Run(level, 1.2f);
        Assert.True(fade.color.a < 0.1f);
        Assert.Equal(100, level.stats.curHealth);
        // The respawn refills health, fades the screen back and gives the camera the new player as
        // its target.
        Assert.Same(second.transform, level.cameraFollow.target);
        Assert.True(level.cameraFollow.transform.position.x > 5f);
        Assert.False(level.gameOverUI.activeSelf);

        // The death with one life left takes lives to 0, so game over follows instead of a
        // respawn.
        Host.Enter(second, level.spikes); // the last life
        Assert.Equal(0, level.stats.RemainingLives);
        Assert.True(level.gm.GameOver);
        Assert.True(level.gameOverUI.activeSelf);
        Assert.True(Sound("GameOverSound").isPlaying);
        Assert.All(level.buttons, b => Assert.False(b.image.enabled));
        Assert.False(level.statusObject.activeSelf || level.livesObject.activeSelf);
        Run(level, 3f);
        Assert.Null(Level.Player());
        // Two ragdolls, one for each death; nothing respawns during the following 3 s.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ragdoll").Length);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void PlayerStats_ClampHealthAndLives_LoadSaves()
    {
        PlayerPrefs.SetInt("SavedHealth", 150);
        PlayerPrefs.SetInt("SavedLife", 3);
        // A saved ability of 1 shows and enables only the first dash button.
        PlayerPrefs.SetInt("SavedAbility", 1);
        GameObject gm = Host.Make("GM", Vector3.zero);
        var dash = new[] { Host.Add<Button>(Host.Make("Dash1", Vector3.zero, gm.transform)), Host.Add<Button>(Host.Make("Dash2", Vector3.zero, gm.transform)) };
        var stats = Host.Add<PlayerStats>(gm, "DashButton", dash);
        Host.Load();
        Assert.Equal(150, stats.maxHealth);
        Assert.Equal(150, stats.curHealth);
        Assert.Equal(3, stats.RemainingLives);
        Assert.True(dash[0].interactable && dash[0].gameObject.activeSelf);
        Assert.False(dash[1].interactable || dash[1].gameObject.activeSelf);
        stats.curHealth = 999;
        // curHealth is clamped to the range 0 to maxHealth (150), and RemainingLives to 0 to the
        // saved 3.
        Assert.Equal(150, stats.curHealth);
        stats.curHealth = -5;
        Assert.Equal(0, stats.curHealth);
        stats.RemainingLives = 9;
        Assert.Equal(3, stats.RemainingLives);
        stats.RemainingLives = -1;
        Assert.Equal(0, stats.RemainingLives);
    }

    [Fact]
    public void HealthPowerUp_AtFullHealth_GivesNothingAndIsUsedUp()
    {
        Level level = Level.Build();
        GameObject pickup = HealthPickup(20);
        level.Frame();
        Host.Enter(level.player, pickup);
        level.Frame();
        // At full health the pickup adds nothing but is still used up.
        Assert.Equal(100, level.stats.curHealth);
        Assert.Equal("100/100", HealthText(level));
        Assert.True(pickup.transform.parent == null || !pickup.transform.parent.gameObject);
        Assert.Empty(StandIn.exceptions);
    }
}
