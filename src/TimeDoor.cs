/*
 * Drives a timed door. When a grounded, idle, non-attacking player in the 2D trigger presses
 * Action, it sets the Animator's active flag and blocks further presses through canPressAgain.
 * DoorActivate starts Motion, which eases Door toward pointUP for tilltime seconds while a
 * countdown shows. Motion then waits two seconds and clears active. Down runs every Update and
 * eases the door back toward pointDOWN whenever active is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimeDoor : MonoBehaviour
{
    public float speed = 0.5f;
    public Transform pointUP;
    public Transform pointDOWN;
    public GameObject Door;
    bool inTrigger;
    float timePassed;
    float TimeReset;
    [SerializeField] private float tilltime = 3;
    public bool active;
    public Animator anim;
    public bool canPressAgain;
    public PlayerController playerScript;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    public bool PLaySOund;
    public bool PLaySOundC;
    public bool canPLaySOundC;
    [SerializeField] private GameObject TimerImg;
    [SerializeField] private float TimerUIVal;
    [SerializeField] private float TimerUIValSet;
    [SerializeField] private Text TimerText;
    private bool StartTimer;

    void Start()
    {
        anim.SetBool("active", false);
        ActionButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (inTrigger && !canPressAgain)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Hiding goes through Invoke by method name after 0.2 s, so the string must match
            // ButtonOfff exactly. A new call is queued on each frame the button should be hidden.
            Invoke("ButtonOfff", 0.2f);
        }
        // playerScript stays null until a Player-tagged object exists. FindPlayer retries at most
        // every half second.
        if(playerScript == null)
        {
            FindPlayer();
        }
        if (!active)
        {
            timePassed = TimeReset;
        }
        if (inTrigger == true)
        {
            if (playerScript.isGrounded)
            {
                if (!playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
                {

                    if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle"))
                    {
                        if (Input.GetButtonDown("Action") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Action"))
                        {

                            if (!canPressAgain)
                            {
                                // Only the animator flag is set here; the door moves once
                                // DoorActivate runs. This class never clears canPressAgain, so the
                                // press works once.
                                anim.SetBool("active", true);
                                canPressAgain = true;
                            }
                        }
                    }
                }
            }
        }
        if (StartTimer == true)
        {
            TimerImg.SetActive(true);
            // Counts down from TimerUIValSet. The "f0" format rounds to whole seconds, so 2.6
            // shows as 3.
            TimerUIVal -= Time.deltaTime;
            TimerText.text = TimerUIVal.ToString("f0");
        }
        else
        {
            TimerImg.SetActive(false);
            // Refilled every frame while idle, so the next run starts from the full value.
            TimerUIVal = TimerUIValSet;
        }
        Down();
    }

    public void DoorActivate()
    {
        StartCoroutine(Motion());
    }
    IEnumerator Motion()
    {
        StartTimer = true;
        // TimeReset is never assigned, so it is 0. Update resets timePassed while inactive, so
        // with tilltime 3 the door rises for about three seconds.
        while (timePassed <= tilltime)
        {
            timePassed += Time.deltaTime;
            active = true;
            // This class never clears PLaySOund, so the opening sound plays on the first run only.
            if(PLaySOund == false)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PLaySOund = true;
            }
            // Lerp with Time.deltaTime * speed moves a share of the remaining distance, so the
            // door slows near pointUP. At speed 0.5 and 60 fps that share is under 1% per frame.
            Door.transform.position = Vector3.Lerp(Door.transform.position, pointUP.position, Time.deltaTime * speed);
            yield return null;
        }
        while (timePassed >= tilltime)
        {
            timePassed = TimeReset;
            // During this wait active stays true, so Down leaves the door up, and the countdown
            // keeps falling.
            yield return new WaitForSeconds(2f);            
            StartTimer = false;            
            active = false;
            // Lets Down play the closing sound, which PLaySOundC then limits to one time.
            canPLaySOundC = true;
            yield return null;
        }
    }
    public void Down()
    {
        if(active == false)
        {
            if (!PLaySOundC && canPLaySOundC)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PLaySOundC = true;
            }
            
            // Runs on every inactive frame, including before any press, so the door settles at
            // pointDOWN.
            Door.transform.position = Vector3.Lerp(Door.transform.position, pointDOWN.position, Time.deltaTime * speed);
        }
        
    }
    private void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                playerScript = player.GetComponent<PlayerController>();
            }
            // The next search is scheduled even after a hit. It only runs again while playerScript
            // is null.
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
    private  void ButtonOfff()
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
