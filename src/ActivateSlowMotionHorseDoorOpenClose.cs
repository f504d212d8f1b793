/*
 * Lets the player start slow motion from a switch. While the player is inside the trigger and
 * canActivate holds, the action button shows, and Action starts the SlowMotion coroutine. That
 * coroutine fades, plays a sound, turns the colour effect on and sets each listed door's
 * Door2speed to SlowMotionSpeed. After tilltime seconds it undoes this, setting the doors to
 * PrevDoorSlowSpeed, and re-arms the switch.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Action switch that sets Door2speed on every listed HorseDoorOpenCloseSlowMotion to
/// SlowMotionSpeed for tilltime seconds, then to PrevDoorSlowSpeed.
/// </summary>
public class ActivateSlowMotionHorseDoorOpenClose : MonoBehaviour
{
    public Animator anim;
    public float timePassed = 0;
    public float TimeReset = 0;
    public float PrevDoorSlowSpeed = 0;
    [SerializeField]

    private HorseDoorOpenCloseSlowMotion[] reffScriptt;
    public bool active = false;
    public bool inTrigger;
    public SceneFader sceneFader;
    public ColorCorrectionLookup slowMotionEffect;
    public float tilltime = 3f;
    public float SlowMotionSpeed = 1f;


    public IEnumerator SlowMotTrap;
    public bool canActivate = true;
    public GameObject ActionButton;

    void Start()
    {
        ActionButton.SetActive(false);
        slowMotionEffect.enabled = false;
        // Creating the iterator here does not run it; SlowStart makes a fresh one for each use,
        // since a finished iterator cannot be run again.
        SlowMotTrap = SlowMotion();
    }


    void Update()
    {
        if (active == false)
        {
            // timePassed is held at TimeReset whenever no slow motion runs.
            timePassed = TimeReset;
        }
        if (inTrigger == true && canActivate == true)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Every frame spent outside the trigger or while disarmed schedules another hide 0.2
            // seconds later.
            Invoke("ButtonOf", .2f);
        }
        SlowStart();

    }
    IEnumerator SlowMotion()
    {
        // StartCoroutine runs this up to the first yield at once, so active, the effect and the
        // door speeds are set in the same frame as the press.
        active = true;
        sceneFader.StartCoroutine(sceneFader.FadeIn());
        AudioManager.instance.PlaySound("StartSlowMotionSound");
        slowMotionEffect.enabled = true;
        foreach (HorseDoorOpenCloseSlowMotion door in reffScriptt)
        {
            door.Door2speed = SlowMotionSpeed;
        }

        // The wait is tilltime seconds of scaled game time, 3 by default.
        yield return new WaitForSeconds(tilltime);
        active = false;
        anim.SetBool("ActiveSlow", false);
        AudioManager.instance.PlaySound("StopSlowMotionSound");
        slowMotionEffect.enabled = false;

        foreach (HorseDoorOpenCloseSlowMotion door in reffScriptt)
        {
            door.Door2speed = PrevDoorSlowSpeed;
        }
        // Only here does the switch re-arm, so a press during slow motion does nothing.
        canActivate = true;
    }

    public void SlowStart()
    {
        // All three conditions are needed: the player inside, the switch armed and Action pressed
        // this frame.
        if (inTrigger == true && canActivate == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            anim.SetBool("ActiveSlow", true);
            SlowMotTrap = SlowMotion();
            StartCoroutine(SlowMotTrap);
            canActivate = false;
        }
    }

    void ButtonOf()
    {
        ActionButton.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;

        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;

        }
    }


}
