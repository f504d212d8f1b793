/*
 * Lets the player open a sliding cover with Action from inside this trigger. An animator plays,
 * and control is taken away while a second camera shows the cover. The cover then slides to
 * targetOpen. Only the first accepted press starts the animation and camera switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SlideCoverOpener : MonoBehaviour
{
    public Transform targetOpen;
    public float speed;
    public GameObject SlideCover;
    public Animator anim;
    public Camera CamMain;
    public Camera Cam2;
    public PlayerController player;
    private float nextTimeToSearch = 0;
    bool inTrigger;
    bool IsPressed;
    bool canSlide;
    public GameObject ActionButton;
    bool soundPlayed;
    void Start()
    {
        ActionButton.SetActive(false);
        Cam2.enabled = false;
        anim.SetBool("active", false);
    }


    void Update()
    {
        // The player is looked up by tag, at most every 0.5 s, until one is found.
        if (player == null)
        {
            FindPlayer();
        }
        if (inTrigger == true && IsPressed == false)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Runs each frame outside the branch above, so the button hides 0.2 s after the player
            // leaves or presses.
            Invoke("butonOf", .2f);
        }
        if (inTrigger == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            if (player.isGrounded == true)
            {
                // A press is accepted only while the player is grounded and its current base-layer
                // state is tagged Idle and not Attack.
                if (!player.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
                {
                    if (player.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle"))
                    {
                        SlideCoverMove();
                    }
                }
            }
        }
        if (canSlide)
        {
            // A new coroutine starts every frame once canSlide is set. Each one waits 2 s and then
            // moves the cover one step, so from about 2 s after the press the cover moves one step
            // per frame until it reaches targetOpen.
            StartCoroutine(SlideActivate());
        }

    }
    void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
            {
                player = searchResult.GetComponent<PlayerController>();
            }
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
    public void SlideCoverMove()
    {
        canSlide = true;
        if (!IsPressed)
        {
            IsPressed = true;
            anim.SetBool("active", true);
            player.playerControlled = false;
            StartCoroutine(coRoutineCamSwitch());
        }
    }
    IEnumerator coRoutineCamSwitch()
    {
        // Switches to Cam2 1.6 s after the press and back 4 s later; only then does the player get
        // control back.
        yield return new WaitForSeconds(1.6f);
        CamMain.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(4f);
        Cam2.enabled = false;
        CamMain.enabled = true;
        player.playerControlled = true;
    }
    IEnumerator SlideActivate()
    {
        yield return new WaitForSeconds(2f);
        if (!soundPlayed)
        {
            AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
            soundPlayed = true;
        }
        float step = speed * Time.deltaTime;
        SlideCover.transform.position = Vector3.MoveTowards(SlideCover.transform.position, targetOpen.position, step);


    }
    void butonOf()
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
