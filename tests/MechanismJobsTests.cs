/*
 * Builds small scenes for the lasers, ropes and falling platform, portals, the earth god's hands
 * and the level sounds, then drives them and checks the state they reach. Each test keeps the same
 * order: create objects with Host helpers and add components with fields set by name, call
 * Host.Load and Step so start-up code runs, then simulate contacts with In and Out, keys or axes,
 * and advance time with Step or Run. Audio registers the requested sound names plus Level.Sounds,
 * so Sound lookups find them on the AudioManager. Every test ends by asserting StandIn.exceptions
 * is empty, so an exception thrown inside any component fails the test even when the other asserts
 * pass.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// Jobs 18-22: lasers, rope and falling platform, portals, the earth god's hands, sound.
public class MechanismJobsTests : Fresh
{
    /// <summary>
    /// Level.Sounds is appended after the named sounds, so even Audio() with no names still builds
    /// a manager with the shared list, as Job22 does for its second manager.
    /// </summary>
    static AudioManager Audio(params string[] names) => Level.Audio(names.Concat(Level.Sounds).ToArray());
    /// <summary>
    /// The object is named after the tag, or "o" when there is none, and gets a 1 by 1 box; pass
    /// trigger false for a solid collider, as the player, platform and walls need.
    /// </summary>
    static GameObject O(string tag = null, float x = 0, bool trigger = true) { var g = Host.Make(tag ?? "o", V(x, 0), null, tag); Host.Box(g, 1, 1, trigger); return g; }
    /// <summary>
    /// A bare object with no collider, at the origin unless a position is given.
    /// </summary>
    static GameObject E(Vector3 p = default) => Host.Make("e", p);
    /// <summary>
    /// An inactive child at the origin, for indicators and effects that must start hidden.
    /// </summary>
    static GameObject Off(GameObject parent) { var g = Host.Make("off", V(0), parent.transform); g.SetActive(false); return g; }
    static Camera Cam() => Add<Camera>(E());
    static void Axis(string a, float v) => CrossPlatformInputManager.SetAxis(a, v);
    /// <summary>
    /// Fields are passed as alternating name and value pairs, as in the array f built by Plate.
    /// </summary>
    static T Add<T>(GameObject g, params object[] f) where T : Component => Host.Add<T>(g, f);
    static Vector3 V(float x, float y = 0, float z = 0) => new Vector3(x, y, z);
    /// <summary>
    /// In and Out put a in contact with b and take it out again; most calls pass the mover first,
    /// as In(pl, zone).
    /// </summary>
    static void In(GameObject a, GameObject b) => Host.Enter(a, b);
    static void Out(GameObject a, GameObject b) => Host.Exit(a, b);
    /// <summary>
    /// Run advances by seconds, while Step advances by whole frames.
    /// </summary>
    static void Run(float s) => StandIn.RunFor(s);
    static void Step(int n = 1) => StandIn.Step(n);
    static float Y(GameObject g) => g.transform.position.y;
    /// <summary>
    /// Returns the object's Collider2D; objects made by E have none, so use this only on objects
    /// made by O.
    /// </summary>
    static Collider2D C(GameObject g) => g.GetComponent<Collider2D>();

    // A plate turned from its zone; the door ones move a door.
    static MonoBehaviour Plate<T>(bool door = false) where T : MonoBehaviour
    {
        // go is the plate and shoot its "base" child; both need an Outline.
        GameObject go = E(), shoot = Host.Make("base", V(0), go.transform);
        Add<Outline>(go); Add<Outline>(shoot);
        // maxClamp 10 is the limit that Turn reaches: plain plates end at 10 degrees about z.
        object[] f = { "ShootBase", shoot, "ActionButton", Host.Make("act", V(0), go.transform), "TriggerObject", Add<OnTriggerEnterMakeLaserBoolActive>(O()), "maxClamp", 10f };
        // Door plates also need green and red indicators that start off, an upper point at y 5, a
        // lower point at the origin and the door object itself.
        if (door) f = f.Concat(new object[] { "OnGreenIndicator", Off(go), "OffRedIndicator", Off(go), "PointUP", E(V(0, 5)).transform, "PointDown", E().transform, "door", E() }).ToArray();
        return Add<T>(go, f);
    }

    [Fact]
    public void Job18_LaserPuzzles()
    {
        // Level.Build gives the player and game master, with these sounds registered.
        Level lv = Level.Build("InteractArrowShooter", "DoorOpeningSound", "DoorLightOnSound");
        GameObject pl = lv.player; var pc = pl.GetComponent<PlayerController>();
        // The eye is a 3D box at y 0.5, the same height as the beam, so the ray along z meets it.
        Add<BoxCollider>(Host.Make("Eye", V(0, 0.5f), pl.transform, "EyeDamageTaker"));
        // beam2 sits at x 30, clear of every collider, so its line reaches the full MaxDistance of
        // 20.
        GameObject beam = E(V(0, 0.5f, -5)), on = O(), fix = E(), beam2 = E(V(30, 0.5f, -5));
        var lr = Add<LineRenderer>(beam); var laser = Add<Laser>(beam, "MaxDistance", 20f);
        // The zone's script is its own TriggerScript; after entering, the test asserts
        // !arm.enabled.
        var arm = Add<OnTriggerEnterLaserOn>(on, "laser", laser, "Linerenderer", lr, "DeathLaserFix", fix, "colider", (BoxCollider2D)C(on)); arm.TriggerScript = arm;
        var lr2 = Add<LineRenderer>(beam2); var laser2 = Add<Laser>(beam2, "MaxDistance", 20f); Camera cam = Cam(), cam2 = Cam();
        GameObject dash = E(), act = E(), lever = O(); var leverAnim = Add<Animator>(lever);
        Add<LaserOffOneButton>(lever, "CamMain", cam, "Cam2", cam2, "ActionButton", act, "LaserObject", lr2, "laser", laser2, "laserColliderDash", dash);
        // Order matters in the loop below: the first two entries are plain plates, the last two
        // are door plates.
        MonoBehaviour[] plates = { Plate<LaserBouncePlate>(), Plate<LaserBouncePlate1>(), Plate<OnLaserTriggerDoorUnlock>(true), Plate<MovableOnLaserTriggerBouncingDoorUnlock>(true) };
        var d1 = (OnLaserTriggerDoorUnlock)plates[2]; var d2 = (MovableOnLaserTriggerBouncingDoorUnlock)plates[3]; Add<PlayLaserTouchedSound>(d1.OnGreenIndicator);
        // Each door plate's laser; its door's trigger lies where the beam points once turned to 10 degrees.
        d2.transform.position = V(0, -20);
        // The receiver lies 5 units from the plate at 10 degrees below its x axis: 5·cos 10° ≈
        // 4.92 across and 5·sin 10° ≈ 0.87 down.
        BoxCollider Receiver(MonoBehaviour p) { Add<LineRenderer>(p.gameObject); return Add<BoxCollider>(E(p.transform.position + V(4.92f, -0.87f))); }
        // d2 was moved to y -20 first, so its receiver cannot overlap d1's.
        Add<Laser>(d1.gameObject, "DoorUnlock", d1, "DoorTrigger", Receiver(d1)); Add<Laser>(d2.gameObject, "BouncingDoorUnlock", d2, "DoorTrigger", Receiver(d2));
        // After two frames everything the lever and arming zone control is still off, and lr2's
        // end is at z 20 because nothing is in range.
        Host.Load(); Step(2); Assert.True(!laser.enabled && !lr.enabled && !fix.activeSelf && !cam2.enabled && !act.activeSelf && lr2.GetPosition(1) == V(0, 0, 20));
        // Lever: F locks the player, cuts to Cam2, the laser goes off; control back after.
        In(pl, lever); Assert.True(act.activeSelf);
        // One frame after F the player has lost control and the lever animation is set.
        Input.PressKey(KeyCode.F); Step(); Assert.True(!pc.playerControlled && leverAnim.GetBool("active"));
        // By 1.8 s the camera has switched and laser2 and its dash collider are off; the player is
        // still locked.
        Run(1.8f); Assert.True(cam2.enabled && !cam.enabled && !laser2.enabled && !lr2.enabled && !dash.activeSelf && !act.activeSelf && !pc.playerControlled);
        // Four more seconds give the main camera and control back.
        Run(4f); Assert.True(cam.enabled && !cam2.enabled && pc.playerControlled); Out(pl, lever);
        // Plates: Vertical takes control, Horizontal turns between the clamps, Vertical gives back.
        void Turn(dynamic p, float h, Vector3 to)
        {
            // dynamic reaches the same-named fields on the four plate types, which share no base
            // class.
            GameObject zone = p.TriggerObject.gameObject;
            // Vertical is set to 0.5 for one frame and then to 1 for another; after that the plate
            // holds control.
            In(pl, zone); Axis("Vertical", 0.5f); Step(); Axis("Vertical", 1); Step(); Assert.True((bool)p.canActivate && !pc.playerControlled);
            // A full second of Horizontal would turn past 10 degrees, so reaching exactly the
            // target shows the clamp stops it.
            Axis("Horizontal", h); Run(1f); Axis("Horizontal", 0);
            Assert.True((to - (Vector3)p.transform.eulerAngles).magnitude < 0.01f && (bool)p.ActionButton.activeSelf);
            // Vertical is released, pressed again and released, over three frames, to give control
            // back.
            Axis("Vertical", 0); Step(); Axis("Vertical", 1); Step(); Axis("Vertical", 0); Step();
            Assert.True(!(bool)p.canActivate && pc.playerControlled); Out(pl, zone);
        }
        // Each plate is turned with Horizontal -1.
        for (int i = 0; i < plates.Length; i++) Turn(plates[i], -1, i < 2 ? V(0, 0, 10) : V(10, 90, 89.507f));
        // Four plates at two plays each make 8.
        Assert.Equal(8, Sound("InteractArrowShooter").playCount);
        // Beam in the door's trigger: green, sounds, the door rises; turned away: red, it sinks.
        Run(1f);
        Assert.True(d1.inTriggerDoor && d2.inTriggerDoorr && d1.OnGreenIndicator.activeSelf && !d1.OffRedIndicator.activeSelf && d2.OnGreenIndicator.activeSelf && Y(d1.door) > 1 && Y(d2.door) > 1);
        Assert.True(Sound("DoorLightOnSound").playCount == 2 && Sound("DoorOpeningSound").playCount == 2);
        // Heights kept to prove the doors sink once the beams are turned away.
        float y1 = Y(d1.door), y2 = Y(d2.door);
        // Turning back with Horizontal +1 leaves x at 0 instead of 10, so the beam misses the
        // receiver.
        Turn(d1, 1, V(0, 90, 89.507f)); Turn(d2, 1, V(0, 90, 89.507f));
        Assert.True(!d1.inTriggerDoor && !d1.OnGreenIndicator.activeSelf && d1.OffRedIndicator.activeSelf && Y(d1.door) < y1);
        // DoorOpeningSound reaches 4: each door played it once more while sinking.
        Assert.True(!d2.inTriggerDoorr && !d2.OnGreenIndicator.activeSelf && d2.OffRedIndicator.activeSelf && Y(d2.door) < y2 && Sound("DoorOpeningSound").playCount == 4);
        // The zone arms the laser; the ray kills at the eye, then reaches MaxDistance.
        In(pl, on); Assert.True(laser.enabled && lr.enabled && fix.activeSelf && !arm.enabled && !C(on).isTrigger);
        // The ray starts at z -5 and meets the eye box's face at z -0.5, so the line ends 4.5
        // units out.
        Step(); Assert.True(lv.gm.PlayerIsDead && lr.GetPosition(1) == V(0, 0, 4.5f));
        // One more frame and the player object is gone, so the ray runs the full 20.
        Step(); Assert.True(pl == null && lr.GetPosition(1) == V(0, 0, 20));
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job19_RopeAndFallingPlatform()
    {
        Audio("RopeCut");
        // The prefab each rope clones: a hinge, a body and a 0.2 by 0.5 box.
        GameObject link = Host.Prefab("Link", "Link");
        Add<HingeJoint2D>(link); Add<Rigidbody2D>(link); Host.Box(link, 0.2f, 0.5f); var hook = Add<Rigidbody2D>(E());
        Host.Make("PointDown", V(0, -10), null, "PointDown");
        GameObject plat = O("FPlatform", 0, false), killRope = O("KillRopeObject");
        // Only x and rotation are frozen so the platform can move vertically; later x is released.
        var body = Add<Rigidbody2D>(plat, "constraints", RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation);
        var weight = Add<Weight>(plat); var cut = Add<RopeCutterWithPlatfromFallTrigger>(killRope);
        Add<PlatformMove>(plat, "RefScript", cut, "speed", 2f);
        GameObject rope = E(), rope1 = E(), cutter = O(), k1 = O("PlayerKill1"), k2 = O("PlayerKill2"), changer = O();
        // Rope gets 3 links and the weight; Rope1 gets 2 links and no weight, so it adds its own
        // hinge to the platform.
        Add<Rope>(rope, "hook", hook, "linkPrefab", link, "weigth", weight, "links", 3);
        Add<Rope1>(rope1, "hook", hook, "linkPrefab", link, "links", 2);
        Add<RopeCutter>(cutter); Add<FallingPlatformGravityScaleChanger>(changer, "RefScrip", cut);
        // One solid collider that the scripts given colider are each checked to toggle.
        var dashBox = (BoxCollider2D)C(O(null, 0, false));
        GameObject offDash = O(), replacer = O(), newObj = E(), trig = O("trig"), acid = O("Acid"), crate = O(), pl = O("Player", 0, false), box = O("Box");
        GameObject off1 = O(), off2 = O(), wall = O(null, 0, false), l18 = O();
        Add<OffDashColliderLaserObjectPuzzle>(offDash, "colider", dashBox);
        Add<OnTriggerReplaceObjectToAnotherObject>(replacer, "ReplaceObject", newObj);
        Add<OnTriggerDestroyItself>(crate); Add<ignorePlColL18>(l18);
        Add<OnColliderBoxMakeDashColliderOff>(off1, "colider", dashBox);
        Add<OnCollisionBoxMakeDashColliderOff2>(off2, "colider", dashBox);
        var cap = Add<CapsuleCollider2D>(E()); Collider2D plCol = C(pl);
        Add<IgnoreCollision>(wall, "other", plCol); Add<IgnoreCapsuleColliderCollision>(wall, "other", cap);
        Host.Load(); Step();
        // A hinged chain from the hook, the weight 0.6 below; Rope1 builds after 0.8 s.
        Rigidbody2D rb(GameObject r, int i) => r.transform.GetChild(i).GetComponent<Rigidbody2D>();
        Rigidbody2D to(GameObject r, int i) => r.transform.GetChild(i).GetComponent<HingeJoint2D>().connectedBody;
        var hinge = plat.GetComponent<HingeJoint2D>();
        // The chain runs hook, link 0, link 1, link 2.
        Assert.True(rope.transform.childCount == 3 && to(rope, 0) == hook && to(rope, 1) == rb(rope, 0) && to(rope, 2) == rb(rope, 1));
        // The weight hangs from the last link with a fixed anchor 0.6 below it.
        Assert.True(hinge.connectedBody == rb(rope, 2) && !hinge.autoConfigureConnectedAnchor && hinge.connectedAnchor == new Vector2(0, -0.6f));
        Assert.Equal(0, rope1.transform.childCount);
        // Rope1 is built only after 0.8 s and hangs the platform by a second hinge from its last
        // link.
        Run(0.8f); Assert.True(rope1.transform.childCount == 2 && to(rope1, 0) == hook && plat.GetComponents<HingeJoint2D>()[1].connectedBody == rb(rope1, 1));
        // Cutters remove links; the fall trigger stops gravity, PlatformMove lowers.
        GameObject cutLink = rope.transform.GetChild(0).gameObject; In(cutter, cutLink); In(killRope, rope1.transform.GetChild(1).gameObject); Step(10);
        Assert.True(cutLink == null && rope1.transform.childCount == 1 && Sound("RopeCut").playCount == 1);
        // Gravity is 0 yet the platform is at y -0.4 within 0.01.
        Assert.True(cut.Cut && cut.StopCut && body.gravityScale == 0 && Math.Abs(Y(plat) + 0.4f) < 0.01f);
        // "trig" at the changer: kill triggers off, gravity back, no more move; props react.
        Assert.False(newObj.activeSelf); In(trig, changer); In(trig, offDash); In(trig, replacer);
        float y = Y(plat); Step();
        // An unchanged height over one frame shows the move has stopped; x is no longer frozen.
        Assert.True(!k1.activeSelf && !k2.activeSelf && body.gravityScale == 1 && !cut.Cut && Y(plat) == y && body.constraints == RigidbodyConstraints2D.FreezeRotation);
        Assert.True(!dashBox.enabled && newObj.activeSelf && trig == null);
        // Acid freezes the weight, removes the crate; the player rides it.
        In(acid, plat); In(acid, crate); Step(); Assert.True(body.bodyType == RigidbodyType2D.Static && crate == null);
        Host.Collide(pl, plat); Assert.Same(plat.transform, pl.transform.parent);
        // The exit is sent directly with the player's collider so the parent is cleared.
        plat.SendMessage("OnCollisionExit2D", new Collision2D(plCol)); Assert.Null(pl.transform.parent);
        // A box (or the platform) inside: the dash collider is a trigger.
        foreach (var (o, g) in new[] { (off1, box), (off2, plat) })
        {
            // OnTriggerStay2D is sent directly because these scripts react while a collider stays;
            // Out turns the trigger back off.
            o.SendMessage("OnTriggerStay2D", C(g)); Assert.True(dashBox.isTrigger);
            Out(g, o); Assert.False(dashBox.isTrigger);
        }
        // Ignored pairs: from Awake, and the player in the L18 trigger.
        Func<Collider2D, Collider2D, bool> ig = Physics2D.GetIgnoreCollision;
        Assert.True(ig(C(wall), plCol) && ig(C(wall), cap) && !ig(C(l18), plCol));
        // L18 starts with the pair not ignored, unlike the wall, and sets it only once the player
        // stays inside.
        l18.SendMessage("OnTriggerStay2D", plCol); Assert.True(ig(C(l18), plCol));
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job20_Portals()
    {
        Audio("PortalSound", "PressurePadSound");
        // b is at x 20 and turned 180 degrees about y, so its right points along -x.
        GameObject pl = O("Player", 0, false), a = O(), b = O(null, 20), actA = E();
        b.transform.rotation = Quaternion.Euler(0, 180, 0);
        Add<Portal>(a, "otherPortal", b, "leftInstantiate", true, "ActionButton", actA);
        Add<Portal>(b, "otherPortal", a, "rightInstantiate", true, "ActionButton", E());
        Camera cam = Cam(), cam2 = Cam();
        GameObject b1 = O(), b2 = O(), gate = E(), effect = Off(gate), pad = O(), crate = O("DoorOpnerBox"), fx = E(), exit = E();
        var s1 = Add<PortalActivateButton>(b1, "CamMain", cam, "Cam2", cam2); var s2 = Add<PortalActivateButton>(b2, "CamMain", cam, "Cam2", cam2);
        Add<PortalActivate>(E(), "B1", s1, "B2", s2, "PortalEffect", effect, "Portal", gate);
        Add<PortalONExit>(pad, "Portal", exit, "CollidingEffect", fx);
        Host.Load(); Step(); Assert.True(!actA.activeSelf && !gate.activeSelf && !cam2.enabled && !fx.activeSelf && !exit.activeSelf);
        // Action: 4 units out of the other portal, facing its way; and back.
        In(pl, a); Assert.True(actA.activeSelf);
        CrossPlatformInputManager.SetButtonDown("Action"); Step();
        // Leaving b to its right puts the player at 20 + 4·(-1) = 16; leaving a to its left gives
        // 0 - 4 = -4 below.
        Assert.True(pl.transform.position == V(16, 0) && pl.transform.right == b.transform.right);
        // Leaving a hides its action button; the quarter second passes before the return trip.
        Out(pl, a); Run(0.25f); In(pl, b); Assert.False(actA.activeSelf);
        CrossPlatformInputManager.SetButtonDown("Action"); Step();
        Assert.True(pl.transform.position == V(-4, 0) && pl.transform.right == Vector3.right && Sound("PortalSound").playCount == 2);
        // Buttons: Cam2 from 2 s to 6 s after a press; the portal 3 s after both.
        In(pl, b1); Input.PressKey(KeyCode.F); Step();
        // Cam2 is on by 2.1 s and off again by 6.2 s; one button alone leaves the gate shut.
        Run(2.1f); Assert.True(cam2.enabled && !cam.enabled); Run(4.1f); Assert.True(cam.enabled && !cam2.enabled && !gate.activeSelf);
        Out(pl, b1); In(pl, b2); Input.PressKey(KeyCode.F); Step();
        // Three seconds after the second press: still off at 2.9, on at 3.1.
        Run(2.9f); Assert.False(gate.activeSelf); Run(0.2f); Assert.True(gate.activeSelf && effect.activeSelf);
        // Box on the pad: effect at once, portal 1 s later; both off after it leaves.
        In(crate, pad); Step(); Assert.True(fx.activeSelf && !exit.activeSelf && Sound("PressurePadSound").playCount == 1);
        Run(1.1f); Assert.True(exit.activeSelf); Out(crate, pad); Run(1.1f); Assert.True(!fx.activeSelf && !exit.activeSelf);
        Assert.Empty(StandIn.exceptions);
    }

    /// <summary>
    /// Sends the 3D trigger message directly with a 3D collider.
    /// </summary>
    static void Hit(GameObject g, Collider c) => g.SendMessage("OnTriggerEnter", c);
    /// <summary>
    /// A fresh object with an Animator and a T; the Animator is returned through anim.
    /// </summary>
    static T Hand<T>(out Animator anim) where T : Component { GameObject g = E(); anim = Add<Animator>(g); return Add<T>(g); }

    [Fact]
    public void Job21_EarthGodHands()
    {
        Audio("EarthGodHandMove");
        var left = Hand<MoveHandLeft>(out Animator la); var right = Hand<MoveHandRight>(out Animator ra);
        var rot1 = Hand<RotateHand>(out Animator r1); var rot2 = Hand<RotateHand>(out Animator r2);
        GameObject moveL = E(), backL = E(), moveR = E(), backR = E(), rotate = O(), rotateBack = O(), rotH = O("RotH");
        Add<TriggerHandMove>(moveL, "MH", left); Add<TriggrMoveBack>(backL, "MHN", left);
        Add<TriggerHandMoveR>(moveR, "MHR", right); Add<TriggrMoveBackR>(backR, "MHNR", right);
        Add<TriggerHandRotate>(rotate, "RH", rot1, "RH2", rot2); Add<TriggerRotateBack>(rotateBack, "RHN", rot1, "RHN2", rot2);
        Collider aa = Add<BoxCollider>(Host.Make("AA", V(0), null, "AA")), bb = Add<BoxCollider>(Host.Make("BB", V(0), null, "BB"));
        Host.Load(); Step();
        // Left answers AA only, right BB only (3D contacts).
        Hit(moveL, bb); Hit(moveR, aa); Assert.True(!la.GetBool("MoveHandLeft") && !ra.GetBool("MoveHandRight"));
        Hit(moveL, aa); Hit(moveR, bb); Assert.True(la.GetBool("MoveHandLeft") && ra.GetBool("MoveHandRight"));
        Hit(backL, aa); Hit(backR, bb); Assert.True(!la.GetBool("MoveHandLeft") && !ra.GetBool("MoveHandRight"));
        // RotH turns both hands and back, with the sound.
        In(rotH, rotate); Assert.True(r1.GetBool("RotateHand") && r2.GetBool("RotateHand"));
        // Rotating and rotating back make two plays of the sound.
        In(rotH, rotateBack); Assert.True(!r1.GetBool("RotateHand") && !r2.GetBool("RotateHand") && Sound("EarthGodHandMove").playCount == 2);
        Assert.Empty(StandIn.exceptions);
    }

    [Fact]
    public void Job22_Sound()
    {
        Audio("PendulumSwingSound", "CrushTrapSound", "LeverSound");
        GameObject pl = O("Player", 0, false), blade = O("Pendulum"), trap = O("CrushTrap"), pz = O(), pt = O(), cz = O(), ct = O(), fz = O(), fs = E();
        Add<PlayPendulumSoundTrig>(pt, "RefScript", Add<CanPlayPendulumSoundTrigger>(pz));
        Add<PlayCrushTrapSound>(ct, "RefScrip", Add<CanPlayCrushTrapSoundTrigger>(cz));
        var fireSrc = Add<AudioSource>(fs);
        Add<PlayFireSoundContinously>(fs, "SoundScript", Add<CanPlayFireHolderSound>(fz), "audioClip", new AudioClip("Fire"), "audioSource", fireSrc);
        GameObject falling = O(), lever = E(), menuGo = E(); Add<playFallingPlatformSound>(falling); Add<LeverSound>(lever);
        var button = Add<Button>(menuGo); button.onClick.AddListener(Add<PlayeMenuSong>(menuGo).PlayMenuButtonSound);
        Host.Load(); Step(); AudioSource ps = Sound("PendulumSwingSound"), cs = Sound("CrushTrapSound");
        // The blade and trap enter their sound triggers, then three frames pass.
        Action swing = () => { In(blade, pt); In(trap, ct); Step(3); };
        // Pendulum, crush trap and fire sound only with the player in their zones.
        swing(); Assert.False(ps.isPlaying || cs.isPlaying || fireSrc.isPlaying);
        foreach (GameObject z in new[] { pz, cz, fz }) In(pl, z);
        // A playCount of 1 over three frames shows the fire is not restarted while it plays.
        swing();         Assert.True(ps.isPlaying && cs.isPlaying && fireSrc.isPlaying && fireSrc.playCount == 1);
        foreach (GameObject z in new[] { pz, cz, fz }) Out(pl, z);
        // Counts stay at 1 once the player has left the zones.
        swing();         Assert.True(ps.playCount == 1 && cs.playCount == 1 && !fireSrc.isPlaying);
        // Falling platform, stopped by name; lever animation event; menu button.
        In(pl, falling); Assert.True(Sound("FallingPlatform").isPlaying);
        AudioManager.instance.StopSound("FallingPlatform"); Assert.False(Sound("FallingPlatform").isPlaying);
        // leverSound is called by name, as an animation event would call it.
        lever.SendMessage("leverSound"); button.onClick.Invoke();
        Assert.True(Sound("LeverSound").isPlaying && Sound("MenuButton").isPlaying);
        // Unknown names warn; a second manager removes itself.
        var console = Console.Out; var log = new System.IO.StringWriter(); Console.SetOut(log);
        try { AudioManager.instance.PlaySound("NoSuchSound"); AudioManager.instance.StopSound("NoSuchSound"); }
        finally { Console.SetOut(console); }
        // Splitting on the name and subtracting one counts its occurrences: one per call.
        Assert.Equal(2, log.ToString().Split("NoSuchSound").Length - 1);
        // The second manager is made after the first; after loading it is gone and the first
        // stays.
        AudioManager first = AudioManager.instance, second = Audio(); Host.Load(); Step();
        Assert.True(second == null && AudioManager.instance == first);
        Assert.Empty(StandIn.exceptions);
    }
}
