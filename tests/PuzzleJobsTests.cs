/*
 * Checks the puzzle scripts of jobs 13–17 in a Level built fresh for each test, since xUnit
 * creates a new class instance per fact. Almost every object starts from O, a 1×1 trigger box at a
 * point. The short helpers turn it into points, animators, particle systems, collider bars or
 * components whose fields are set by name–value pairs. In sends the player, or another object,
 * into a component's trigger. Act and Axis set input and step one frame. Die kills the player on
 * the level's spikes, so the reset-on-death paths can be checked.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// Jobs 13-17: levers, pressure pads and elevators, waterfall puzzles, doors, crossbow; in a level with a player.
public class PuzzleJobsTests : Fresh
{
    /// <summary>
    /// Sound names handed to Level.Build; the tests read play counts for several of them through
    /// Played.
    /// </summary>
    static readonly string[] Mine = { "Lever", "DoorOpeningSound", "SmallPlatformMoveQuick", "PressurePadSound", "ArrowShoot", "InteractArrowShooter", "PlatformRotateLoop" };
    readonly Level lv;

    public PuzzleJobsTests()
    {
        lv = Level.Build(Mine);
    }

    static GameObject O(string tag = null, float x = 0, float y = 0) { var g = Host.Make("o", new Vector3(x, y), null, tag); Host.Box(g, 1, 1); return g; }
    static Transform P(float x, float y) => Host.Make("p", new Vector3(x, y)).transform;
    static Animator A() => Host.Add<Animator>(O());
    static ParticleSystem W() => Host.Add<ParticleSystem>(O());
    static Collider2D Bar() => O().GetComponent<Collider2D>();
    static T C<T>(params object[] f) where T : Component => Host.Add<T>(O(), f);
    /// <summary>
    /// Adds an Animator to the lever's own object before the component, so its anim state can be
    /// read later.
    /// </summary>
    static T Lev<T>(params object[] f) where T : Component { var g = O(); Host.Add<Animator>(g); return Host.Add<T>(g, f); }
    static GameObject Pl => Level.Player();
    /// <summary>
    /// Looks the player up on each call, so after a respawn the new player is used.
    /// </summary>
    static void In(Component c, GameObject who = null) => Host.Enter(c.gameObject, who ?? Pl);
    static void Act() { CrossPlatformInputManager.SetButtonDown("Action"); StandIn.Step(); CrossPlatformInputManager.SetButtonUp("Action"); }
    static void Axis(string a, float v) { CrossPlatformInputManager.SetAxis(a, v); StandIn.Step(); }
    static void Run(float s) => StandIn.RunFor(s);
    static int Played(string n) => Sound(n).playCount;
    static float Y(Component c) => c.transform.position.y;
    static float Y(GameObject g) => g.transform.position.y;
    /// <summary>
    /// Also asserts the death, so a later reset check cannot pass with the player still alive.
    /// </summary>
    void Die() { Host.Enter(Pl, lv.spikes); StandIn.Step(); Assert.True(lv.gm.PlayerIsDead); }

    [Fact]
    public void Job13_LeverPuzzles()
    {
        // Seven toggle levers with their own action-button objects: 0–3 for the lever puzzle, 4–6
        // for the fire puzzle.
        var tb = Enumerable.Range(0, 7).Select(i => C<ToggleButton>("ActionButton", O())).ToArray();
        // Eleven animators: 0–3 the puzzle levers, 4–6 the fire levers, 7–10 the four fire
        // holders.
        var an = Enumerable.Range(0, 11).Select(i => A()).ToArray();
        GameObject door = O();
        C<LeverPuzzle>("anim", an[0], "anim2", an[1], "anim3", an[2], "anim4", an[3], "TB", tb[0], "TB2", tb[1], "TB3", tb[2], "TB4", tb[3],
            "PointUP", P(0, 5), "door", door, "speed", 2f);
        // Fire puzzle: three levers, four fire holders an[7..10].
        var f1 = C<FirePuzzleLever1>("TBut", tb[4], "animLev", an[4], "animObject1", an[7], "animObject4", an[10]);
        var f2 = C<FirePuzzleLever2>("TBut", tb[5], "animLev", an[5], "animObject2", an[8], "animObject3", an[9]);
        var f3 = C<FirePuzzleLever3>("TBut", tb[6], "animLev", an[6], "animObject1", an[7], "animObject2", an[8]);
        GameObject eb = O(); Animator ea = A();
        var eg = C<EarthGodLeverAnim1>("anim", ea, "ActionButton", eb);
        Host.Load(); StandIn.Step();

        // Levers 2 and 3 up: solved, levers locked, the door rises, one sound.
        foreach (int i in new[] { 1, 2 })
        {
            In(tb[i]); Assert.True(tb[i].ActionButton.activeSelf);
            // Each lever needs the axis to go from 0.5 to full up; after that the axis returns to
            // 0 and the player leaves.
            Axis("Vertical", 0.5f); Axis("Vertical", 1); Axis("Vertical", 0); Host.Exit(tb[i].gameObject, Pl);
        }
        StandIn.Step();
        Assert.True(an[1].GetBool("active") && an[2].GetBool("active") && !an[0].GetBool("active") && !an[3].GetBool("active"));
        Assert.False(tb[0].enabled);
        In(tb[0]); Axis("Vertical", 1);
        // Once solved, the first lever is disabled and cannot be pulled even with the axis up.
        Assert.False(tb[0].canActivate);
        Run(3);
        Assert.True(Y(door) > 4);
        Assert.Equal(1, Played("DoorOpeningSound"));

        // Fire levers pulled (axis already up), then their animation events.
        In(tb[4]); In(tb[5]); In(tb[6]); StandIn.Step(); StandIn.Step();
        Assert.True(an[4].GetBool("active") && an[5].GetBool("active") && an[6].GetBool("active"));
        f1.SendMessage("levelSound"); f1.SendMessage("Advance"); f2.SendMessage("Advance"); f3.SendMessage("Advance");
        // Each Advance flips the press flag on its two holders: f1 sets 7 and 10, f2 sets 8 and 9,
        // and f3 flips 7 and 8 back, leaving false, false, true, true.
        Assert.Equal(new[] { false, false, true, true }, an.Skip(7).Select(a => a.GetBool("press")));
        f3.SendMessage("Normal");
        Assert.True(an[7].GetBool("press") && an[8].GetBool("press"));
        Assert.Equal(1, Played("Lever"));

        In(eg); Assert.True(eb.activeSelf);
        Act(); Run(0.3f);
        Assert.True(eg.TB && ea.GetBool("active"));
        Assert.False(eb.activeSelf);

        Die(); StandIn.Step();
        // Death resets the fire levers and clears every holder's press flag.
        Assert.False(tb[4].canActivate || tb[5].canActivate || tb[6].canActivate || an[4].GetBool("active") || an[6].GetBool("active"));
        Assert.DoesNotContain(true, an.Skip(7).Select(a => a.GetBool("press")));
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job14_PressurePadsAndElevators()
    {
        GameObject pdoor = O(), box = O("DoorOpnerBox");
        var pb = C<PressureButton>("targetup", P(0, 3), "targetdown", P(0, 0), "Door", pdoor.transform, "speed", 5f);
        var tb = C<ToggleButton>("ActionButton", O());
        var elv = C<Elevator>("targetup", P(0, 0), "targetdown", P(0, -2), "speed", 2f, "PlayerRestrictionBar1", Bar(), "PlayerRestrictionBar2", Bar(), "TB", tb, "anim", A());
        GameObject d1 = O(), d2 = O(null, 5), wb = O("WaterBoxTrig"), wb2 = O("WaterBoxTrig2"), pe = O(null, 30), w = O("TwoTrigElev"), mv = O(null, 10), sep = O(null, 20), b1 = O(), b2 = O();
        var sd = C<trigger2SlideDoors>("SlideDoor", d1, "targetOpen", P(0, 4), "targetClose", P(0, 0), "SlideDoor2", d2, "targetOpen2", P(5, 4),
            "targetClose2", P(5, 0), "speed", 1f, "waterF1", W(), "Elv", elv);
        var pd = C<TriggerPlatformMoveDown>("Elevator", pe, "targetUp", P(30, 0), "targetDown", P(30, -3), "speed", 1f, "waterF1", W());
        var sw = C<OneButtonSwitchForSideWaysElv>("ActionButton", O());
        Animator ea = A(); GameObject side = O(); Host.Add<Animator>(side);
        Host.Add<ElevatorSideWays>(side, "ButtonSwitch", sw, "anim", A(), "Elvanim", ea, "Gmm", lv.gm);
        var t1 = C<TwoTrigElevTrigger>(); var t2 = C<TwoTrigElevTrigger>();
        C<TwoTrigElevMove>("Trig1", t1, "Trig2", t2, "MovePoint", P(10, 3), "MoveObject", mv, "speed", 5f, "sectoMove", 1f);
        Collider2D s1 = Bar(), s2 = Bar(), c1 = Host.Add<CapsuleCollider2D>(b1), c2 = Host.Add<CapsuleCollider2D>(b2);
        c1.enabled = c2.enabled = false;
        var off = C<OntriggerEnterOffColliderWeightElevator>("SideBar1", s1, "SideBar2", s2, "PointDown", P(20, -4), "BoxSeperator", sep, "Box1", b1, "Box2", b2, "speed", 2f);
        var on = C<onTriggerEnterOnColliderWeightElv>("SideBar1", s1, "SideBar2", s2);
        Host.Load(); StandIn.Step();
        Assert.False(elv.enabled || s1.enabled);

        // The DoorOpnerBox on the pad lifts the door to targetup y 3 within a second; removing it
        // lowers the door back to 0.
        In(pb, box); Run(1); Assert.Equal(3f, Y(pdoor), 3);
        Host.Exit(pb.gameObject, box); Run(1); Assert.Equal(0f, Y(pdoor), 3);

        // Water boxes on the pads: elevator on, waterfalls.
        In(sd, wb); In(pd, wb2);
        // The slide-door pad takes the water box as a child; each pad plays one pressure sound.
        Assert.Equal(sd.transform, wb.transform.parent);
        Assert.Equal(2, Played("PressurePadSound"));
        Run(2.1f);
        Assert.True(elv.enabled && sd.waterF1.enableEmission && pd.waterF1.enableEmission);

        // The lever sends the elevator down with its rider, bars up while moving.
        In(tb); Axis("Vertical", 1); Host.Collide(elv.gameObject, box);
        // The elevator takes the rider as a child, so the box ends at -2 with it.
        Assert.Equal(elv.transform, box.transform.parent);
        Run(1.5f); Assert.True(elv.PlayerRestrictionBar1.enabled);
        Run(2);
        Assert.Equal(-2f, Y(elv), 3); Assert.Equal(-2f, Y(box), 3);
        // The restriction bars are on only while the elevator moves.
        Assert.False(elv.PlayerRestrictionBar1.enabled || elv.PlayerRestrictionBar2.enabled);

        In(sw); Act(); Assert.True(sw.canActivate);
        Run(1.1f); Assert.True(ea.GetBool("Move"));

        // The weight elevator moves only with both pads pressed.
        In(t1, w); Run(2); Assert.Equal(0f, Y(mv), 3);
        In(t2, w); Run(1.5f); Assert.True(Y(mv) > 1.5f);
        Host.Exit(t2.gameObject, w); StandIn.Step(); float ym = Y(mv); Run(0.5f);
        Assert.Equal(ym, Y(mv), 3);
        In(on, w); Assert.True(s1.enabled && s2.enabled);
        In(off, w); Assert.False(s1.enabled || s2.enabled);
        // The off trigger moves the separator toward y -4 and enables the box colliders.
        Run(2); Assert.True(c1.enabled && c2.enabled && Y(sep) < -3.5f);

        // 6 s after the pads: slide doors open, platform down.
        Assert.True(Y(d1) > 1 && Y(d2) > 1);
        Assert.Equal(1, Played("SmallPlatformMoveQuick"));
        Assert.Equal(-3f, Y(pe), 3);
        // The boxes leave: elevator off, doors closing, platform back up at once.
        float yd = Y(d1); Host.Exit(sd.gameObject, wb); Host.Exit(pd.gameObject, wb2); Run(0.5f);
        // Removing the boxes turns the elevator off, starts closing the doors and raises the
        // platform within 0.5 s.
        Assert.True(!elv.enabled && Y(d1) < yd - 0.3f && Y(pe) > -2.7f);

        Die(); Run(1.1f);
        // Death resets the sideways switch and its Move flag.
        Assert.False(sw.canActivate || ea.GetBool("Move"));
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job15_WaterfallAndFountainPuzzles()
    {
        var b = new[] { Lev<Button_LeftWaterFall>("waterFall", W(), "ActionButton", O()), Lev<Button_LeftWaterFall>("waterFall", W(), "ActionButton", O()) };
        GameObject eyeL = O(), eyeR = O(), door = O(), up = O("Elevator", 10), wc = O(null, 20), fx = O(), trig = O("trig"), box = O("Box");
        ParticleSystem fount = W();
        C<MainSwitchAppear>("BW1", b[0], "BW2", b[1], "EyeLeft", eyeL, "EyeRight", eyeR, "FountainWater", fount, "Door", door, "DoorPointUp", P(0, 5), "Doorspeed", 2f);
        var l1 = Lev<GoUpWith2ButtonLever>("ActionButton", O()); var l2 = Lev<GoUpWith2ButtonLever>("ActionButton", O());
        var go = C<GoUpWith2ButtonGoingUpObject>("B1", l1, "B2", l2, "waterF1", W(), "PointUP", P(10, 5), "door", up, "PointDown", P(10, 0), "Gmm", lv.gm, "speed", 5f);
        var snd = C<CanPlayFountainSound>();
        var reset = C<OnTriggerEnterResetBollForWaterfallPuzzle>("Scpt", go, "Scrpt", snd);
        var offw = C<OnTriggerEnterOffWaterPuzzle>("Shp", go);
        var pt = C<WaterFallPressureTrigger>("WaterContainer", wc, "targetDown", P(20, -5), "speed", 1f, "waterFall", W(), "CollidingEffect", fx);
        var rp = C<RotatePlatform>("Rot", pt, "angle", 90f, "speed", 30f);
        var god = C<WaterGodTaskComplete>();
        var stop = C<TrigStopSoundMovingPlatformWateraFallPressurePath>();
        Host.Load(); fx.SetActive(false); StandIn.Step();

        In(b[0]); Run(0.25f); Assert.True(b[0].ActionButton.activeSelf);
        Act(); Assert.True(b[0].IsButtonPressed && b[0].anim.GetBool("active"));
        // One Action press works on every switch the player is standing in.
        In(b[1]); In(l1); In(l2); Act();
        Assert.True(b[1].IsButtonPressed && l1.IsPressed && l2.IsPressed && l2.anim.GetBool("active"));
        In(pt, box); Assert.True(fx.activeSelf);
        Assert.Equal(1, Played("PressurePadSound"));
        Run(4);
        Assert.True(fount.enableEmission && go.waterF1.enableEmission && pt.waterFall.enableEmission && eyeL.activeSelf);
        Run(7);
        Assert.False(eyeL.activeSelf || eyeR.activeSelf);
        Assert.True(Y(door) > 4 && Y(wc) < -3);
        Assert.Equal(5f, Y(up), 3);
        Assert.Equal(1, Played("DoorOpeningSound")); Assert.Equal(1, Played("SmallPlatformMoveQuick"));
        // The rotating platform heads for 90° at 30°/s and is still between 60° and 85° when
        // checked.
        Assert.True(pt.rotate && rp.moving && rp.angle > 60 && rp.angle < 85);
        Assert.Equal(rp.angle, rp.transform.eulerAngles.z, 1);

        // Entering the fountain trigger twice plays the fountain sound only once.
        In(snd); In(snd);
        Assert.Equal(1, Played("Fountain"));
        var c3 = Pl.AddComponent<BoxCollider>();
        // The water god's switch uses a 3D trigger message and the R key.
        god.SendMessage("OnTriggerEnter", (Collider)c3); Input.PressKey(KeyCode.R); StandIn.Step();
        Assert.True(god.IsTButtonPressed);
        AudioManager.instance.PlaySound("PlatformRotateLoop"); In(stop, trig);
        Assert.False(Sound("PlatformRotateLoop").isPlaying);

        // Death: lift down, levers reset; the lift at the bottom re-arms it.
        Die(); Run(1);
        Assert.False(go.waterF1.enableEmission); Assert.Equal(0f, Y(up), 3);
        Run(4.2f);
        // About five seconds after death, the lift is at the bottom, the levers are reset and move
        // is set.
        Assert.True(go.move);
        Assert.False(l1.IsPressed || l2.anim.GetBool("active") || go.waterF1.enableEmission);
        Assert.Equal(0f, Y(up), 3);
        // The lift reaching the reset trigger clears move and the fountain sound's active flag.
        In(reset, up); Run(3.1f);
        Assert.False(go.move || snd.active);
        // The player staying in the off-water trigger disables the rising object's script.
        offw.SendMessage("OnTriggerStay2D", Pl.GetComponent<Collider2D>());
        Assert.False(go.enabled);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job16_Doors()
    {
        GameObject td = O("TimeDoor"), btn = O(), img = O(), od = O(null, 5), cover = O(null, 8);
        var txt = Host.Add<UnityEngine.UI.Text>(O()); Animator tan = A(), oan = A(), fa = A(), fda = A();
        // The timer starts from 5, so one second after the door opens the text reads 4.
        var time = C<TimeDoor>("pointUP", P(0, 4), "pointDOWN", P(0, 0), "Door", td, "anim", tan, "ActionButton", btn, "TimerImg", img,
            "TimerUIValSet", 5f, "TimerText", txt, "speed", 2f);
        var act = C<ActivatecanPressTimeDoor>("DT", time, "anim", tan);
        var ob = C<OneButtonDoor>("PointUP", P(5, 4), "door", od, "anim", oan, "ActionButton", O(), "speed", 2f);
        var orr = C<OnDeathOneButtonDoorReset>("ButonDor", ob, "PointDown", P(5, 0), "door", od, "speed", 2f);
        Canvas cv = Host.Add<Canvas>(O());
        var fd = C<FinalDoorOpening>("anim", fa, "FiDorAnim", fda, "ActionButton", O(), "Canva", cv);
        Camera cm = Host.Add<Camera>(O()), c2 = Host.Add<Camera>(O()), sm = Host.Add<Camera>(O()), s2 = Host.Add<Camera>(O());
        var sc = C<SlideCoverOpener>("targetOpen", P(11, 0), "speed", 1f, "SlideCover", cover, "anim", A(), "CamMain", cm, "Cam2", c2, "ActionButton", O());
        var sdm = C<SwitchDoorMain>("CamMain", sm, "Cam2", s2);
        var st = Host.Add<SwitchTrigger>(O(null, 20), "target", P(20, -1), "speed", 5f, "target2", P(20, 0), "speed2", 5f);
        Host.Load(); Run(0.1f);
        Assert.False(btn.activeSelf || c2.enabled || s2.enabled);

        // One Action press at four switches; lever animations send DoorActivate; R at the main switch.
        In(time); In(ob); In(fd); In(sc); Run(0.25f);
        Assert.True(btn.activeSelf);
        Act();
        Assert.True(tan.GetBool("active") && time.canPressAgain && oan.GetBool("active") && fa.GetBool("active") && sc.anim.GetBool("active"));
        // Pulling a door lever takes control away from the player until the door sequence ends.
        Assert.False(Pl.GetComponent<PlayerController>().playerControlled);
        time.SendMessage("DoorActivate"); ob.SendMessage("DoorActivate"); fd.SendMessage("DoorActivate");
        sdm.SendMessage("OnTriggerEnter", (Collider)Pl.AddComponent<BoxCollider>()); Input.PressKey(KeyCode.R);
        Run(1);
        Assert.True(img.activeSelf && Y(td) > 1 && Y(od) > 2 && !ob.DoorClosed && fda.GetBool("FiActive") && !cv.enabled);
        Assert.Equal("4", txt.text);
        // Three opening sounds: the time door, the one-button door and the final door.
        Assert.Equal(3, Played("DoorOpeningSound"));
        ob.SendMessage("DoorDeactive");
        Run(1.2f);
        // About 2.2 s after R, both switches have moved to their second cameras.
        Assert.True(c2.enabled && s2.enabled && sdm.IsPressed); Assert.False(cm.enabled || sm.enabled);
        Run(4);
        // Time door closed after tilltime + 2 s with its sound; cameras and control back.
        Assert.True(Y(td) < 1 && !img.activeSelf && ob.DoorClosed && Y(od) < 0.5f && cm.enabled && sm.enabled);
        Assert.False(c2.enabled || s2.enabled);
        Assert.Equal(4, Played("DoorOpeningSound"));
        Assert.True(Pl.GetComponent<PlayerController>().playerControlled);
        Assert.Equal(11f, cover.transform.position.x, 3);
        Assert.Equal(1, Played("SmallPlatformMoveQuick"));

        In(act, td);
        Assert.False(time.canPressAgain || tan.GetBool("active"));
        // The death-reset trigger closes the one-button door and clears its lever and inTrigger
        // flag.
        In(orr);
        Assert.False(oan.GetBool("active") || ob.inTrigger);
        // The one-button door opens again, with its sound again.
        In(ob); Act(); ob.SendMessage("DoorActivate"); Run(0.1f);
        Assert.True(oan.GetBool("active") && !ob.DoorClosed && Played("DoorOpeningSound") == 5);
        // The switch trigger sinks 0.1 while the player stands on it and returns when the player
        // leaves.
        In(st); Assert.Equal(-0.1f, Y(st), 3);
        Host.Exit(st.gameObject, Pl); Assert.Equal(0f, Y(st), 3);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job17_Crossbow()
    {
        // The arrow prefab has the ArrowTrigger tag and no gravity, so it flies straight along its
        // launch direction.
        GameObject arrowP = Host.Prefab("Arrow", "ArrowTrigger");
        Host.Add<Rigidbody2D>(arrowP, "gravityScale", 0f);
        Host.Box(arrowP, 0.5f, 0.1f);
        Host.Add<Arrow>(arrowP, "ArrowSpeed", 1f);
        GameObject bas = O(), bow = O(), btn = O(), hit = O("ArrowTrigger");
        Host.Add<Outline>(bas); var ol = Host.Add<Outline>(bow);
        var sh = Host.Add<Shoot>(bow, "firePoint", Host.Make("fp", new Vector3(1, 0), bow.transform).transform, "projectile", arrowP,
            "ActionButton", btn, "ShootBase", bas, "rotateSpeed", 45f, "maxClamp", 90f);
        Animator door = A();
        var half = C<HalfFullOpenDoorWithCrossBow>("animDoor", door, "anim", A(), "ActionButton", O());
        var full = C<FullOpenDoorWithCrossBow>("anim", A(), "animDoor", door);
        var trap = C<OntriggerCrossBowShoot>("firePoint", P(30, 0), "projectile", arrowP);
        Host.Load(); Run(0.2f);
        Assert.False(ol.enabled || btn.activeSelf);

        In(half); Act();
        // The half-open door switch sets HalfOpen but not FullOpen.
        Assert.True(half.anim.GetBool("active") && door.GetBool("HalfOpen"));
        Assert.False(door.GetBool("FullOpen"));

        // Up takes the crossbow; Horizontal aims to maxClamp; Attack shoots.
        In(sh); StandIn.Step(); Assert.True(btn.activeSelf);
        Axis("Vertical", 0.5f); Axis("Vertical", 1);
        var player = Pl.GetComponent<PlayerController>();
        Assert.True(sh.canActivate && ol.enabled && !player.playerControlled);
        // Pushing Vertical fully up takes the crossbow: the bow's outline shows, the player loses
        // control and the interact sound plays once.
        Assert.Equal(1, Played("InteractArrowShooter"));
        Axis("Horizontal", -1); Run(2.5f); Axis("Horizontal", 0);
        // Holding left for 2.5 s at 45°/s would reach 112.5°, but the bow stops at maxClamp 90°.
        Assert.Equal(90f, bow.transform.eulerAngles.z, 2);
        CrossPlatformInputManager.SetButtonDown("Attack"); StandIn.Step(); CrossPlatformInputManager.SetButtonUp("Attack");
        Assert.Equal(1, Played("ArrowShoot"));
        Arrow arrow = Object.FindObjectOfType<Arrow>();
        Run(0.1f);
        Vector2 v = arrow.GetComponent<Rigidbody2D>().velocity;
        // At 90° the fire point at local (1, 0) lies straight above the bow, so the arrow flies
        // up.
        Assert.True(v.y > 1 && Mathf.Abs(v.x) < 0.01f);

        In(full, arrow.gameObject); StandIn.Step();
        // The arrow reaching the full-open door is destroyed and swaps HalfOpen for FullOpen.
        Assert.True(arrow == null && door.GetBool("FullOpen") && full.canStart);
        Assert.False(door.GetBool("HalfOpen"));
        Run(1.1f);
        Assert.Equal(1, Played("DoorOpeningSound")); Assert.Equal(1, Played("SmallPlatformMoveQuick"));

        // Up again gives control back; an arrow trigger fires the trap crossbow.
        Axis("Vertical", 0); Axis("Vertical", 1);
        StandIn.Step(); Assert.True(!sh.canActivate && !ol.enabled && player.playerControlled);
        In(trap, hit);
        // The first arrow is gone, so the trap's shot is the only Arrow left, and the second shot
        // sound.
        Assert.Single(Object.FindObjectsOfType<Arrow>());
        Assert.Equal(2, Played("ArrowShoot"));
        Assert.Empty(StandIn.exceptions);
    }
}
