/*
 * Gives the player a timed slow-motion on the platform tagged FPlatform. Action inside this
 * trigger starts a run that fades the screen in, plays a sound, turns on a color effect and lowers
 * the platform's speed. After tilltime seconds the run undoes all of it and sets the speed to
 * PrevDoorSlowSpeed. canActivate blocks a second run until the first ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;

public class SlowMotionForFallingPlatform : MonoBehaviour
{
    public Animator anim;
    public float timePassed = 0;
    public float TimeReset = 0;
    public float PrevDoorSlowSpeed = 0;
    [SerializeField]

    private PlatformMove reffScriptt;
    public bool active = false;
    public bool inTrigger;
    public SceneFader sceneFader;
    public ColorCorrectionLookup slowMotionEffect;

    public float tilltime = 3f;
    public float SlowMotionSpeed = 1f;
    public IEnumerator SlowMotFPlatform;
    public bool canActivate = true;
    public GameObject ActionButton;
    void Start()
    {
        ActionButton.SetActive(false);
        slowMotionEffect.enabled = false;
        SlowMotFPlatform = SlowMotion();
    }


    void Update()
    {
        if (reffScriptt == null)
        {
            // The platform is resolved by tag when it is not set in the Inspector, so the scene
            // needs an object tagged FPlatform that carries PlatformMove.
            reffScriptt = GameObject.FindGameObjectWithTag("FPlatform").GetComponent<PlatformMove>();
        }
        if (active == false)
        {
            timePassed = TimeReset;
        }
        if (inTrigger == true && canActivate == true)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Each frame outside the branch queues a hide 0.2 s later, so the button disappears
            // shortly after the player leaves or a run starts.
            Invoke("ButtonOf", .2f);
        }
        SlowStart();

    }

    IEnumerator SlowMotion()
    {
        active = true;
        sceneFader.StartCoroutine(sceneFader.FadeIn());
        AudioManager.instance.PlaySound("StartSlowMotionSound");
        slowMotionEffect.enabled = true;
        reffScriptt.speed = SlowMotionSpeed;
        yield return new WaitForSeconds(tilltime);

        active = false;
        anim.SetBool("ActiveSlow", false);
        AudioManager.instance.PlaySound("StopSlowMotionSound");
        slowMotionEffect.enabled = false;
        reffScriptt.speed = PrevDoorSlowSpeed;
        canActivate = true;
    }

    public void SlowStart()
    {
        if (inTrigger == true && canActivate == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            anim.SetBool("ActiveSlow", true);
            // A fresh iterator is made for each run because a finished IEnumerator cannot be
            // restarted.
            SlowMotFPlatform = SlowMotion();
            StartCoroutine(SlowMotFPlatform);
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
