/*
 * Gives the player a timed slow-motion on a set of PendulumBlade objects. Pressing Action inside
 * this trigger sets every blade's _speed to SlowMotionSpeed and starts a screen fade-in, a sound
 * and a color effect. After tilltime seconds every blade is set to PrevDoorSlowSpeed. canActivate
 * stays false during a run, which blocks a second press and hides the Action button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;

public class SlowMotionForPendulum : MonoBehaviour
{
    public Animator anim;
    public float timePassed = 0;
    public float TimeReset = 0;
    public float PrevDoorSlowSpeed = 0;
    [SerializeField]

    private PendulumBlade[] reffScriptt;
    public bool active = false;
    public bool inTrigger;
    public SceneFader sceneFader;
    public ColorCorrectionLookup slowMotionEffect;

    public float tilltime = 3f;
    public float SlowMotionSpeed = 1f;
    public IEnumerator SlowMot;
    public bool canActivate = true;
    public GameObject ActionButton;
    void Start()
    {
        ActionButton.SetActive(false);
        slowMotionEffect.enabled = false;
        SlowMot = SlowMotion();
    }


    void Update()
    {
        // The button shows only while a run could start; otherwise a hide is queued each frame for
        // 0.2 s later.
        if (inTrigger == true && canActivate == true)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            Invoke("ButtonOff", .2f);
        }
        SlowStart();
    }
    public IEnumerator SlowMotion()
    {
        active = true;
        sceneFader.StartCoroutine(sceneFader.FadeIn());
        AudioManager.instance.PlaySound("StartSlowMotionSound");
        slowMotionEffect.enabled = true;
        foreach (PendulumBlade blade in reffScriptt)
        {
            blade._speed = SlowMotionSpeed;

        }
        yield return new WaitForSeconds(tilltime);
        anim.SetBool("ActiveSlow", false);
        active = false;
        // The fade-in runs again when slow motion ends, so both edges of the effect get a fade.
        sceneFader.StartCoroutine(sceneFader.FadeIn());
        AudioManager.instance.PlaySound("StopSlowMotionSound");
        slowMotionEffect.enabled = false;
        foreach (PendulumBlade blade in reffScriptt)
        {

            // The blades get the fixed PrevDoorSlowSpeed value, not the speed they had before the
            // run.
            blade._speed = PrevDoorSlowSpeed;

        }
        canActivate = true;
    }
    public void SlowStart()
    {
        if (inTrigger == true && canActivate == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            anim.SetBool("ActiveSlow", true);
            SlowMot = SlowMotion();
            StartCoroutine(SlowMot);
            canActivate = false;
        }
    }
    void ButtonOff()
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
