/*
 * Gives the player a timed slow-motion on a set of Moveloop traps. Pressing Action inside this
 * trigger sets each mover's speed to SlowMotionSpeed, fades the screen in, plays a sound and
 * enables a color effect. After tilltime seconds each speed is set to PrevDoorSlowSpeed.
 * canActivate is cleared for the run, so presses during it are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;


public class SlowMotionForTrap : MonoBehaviour
{
    public Animator anim;
    public float timePassed = 0;
    public float TimeReset = 0;
    public float PrevDoorSlowSpeed = 0;
    [SerializeField]

    private Moveloop[] reffScriptt;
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
        SlowMotTrap = SlowMotion();
    }


    void Update()
    {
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
        foreach (Moveloop mover in reffScriptt)
        {

            // Moveloop's speed scales the argument of its sine, so this lowers how often the trap
            // swings rather than a linear velocity.
            mover.speed = SlowMotionSpeed;
        }

        yield return new WaitForSeconds(tilltime);
        active = false;
        anim.SetBool("ActiveSlow", false);
        AudioManager.instance.PlaySound("StopSlowMotionSound");
        slowMotionEffect.enabled = false;
     
        foreach (Moveloop mover in reffScriptt)
        {
          
            // With PrevDoorSlowSpeed left at 0, the sine argument stays at 0, giving (0+1)/2 =
            // 0.5, so each mover holds the midpoint of its path.
            mover.speed = PrevDoorSlowSpeed;
        }
        canActivate = true;
    }

    public void SlowStart()
    {
        if (inTrigger == true && canActivate == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            anim.SetBool("ActiveSlow", true);
            // A new iterator is made for each run, since the one built in Start or a finished one
            // cannot be started again.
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
