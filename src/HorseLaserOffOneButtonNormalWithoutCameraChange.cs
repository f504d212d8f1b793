/*
 * Turns a laser off once when the player, standing in the trigger, presses F or Action. Update
 * latches IsPressed and starts a timed chain of two coroutines. About 1.6 s later, that chain
 * hides the button, disables the laser's collider, script and renderer, and stops its sound.
 * Trigger enter and exit show and hide the action button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class HorseLaserOffOneButtonNormalWithoutCameraChange : MonoBehaviour
{
    public bool inTrigger;
    public bool IsPressed;
    public Animator anim;
    public PlayerController player;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    public Renderer LaserObject;
    public Laser laser;
    public BoxCollider2D Bx;

    // Start is called before the first frame update
    void Start()
    {
        this.Bx.enabled = true;
        LaserObject.GetComponent<Renderer>();
        LaserObject.enabled = true;
        this.laser.enabled = true;
        this.ActionButton.SetActive(false);
        // Takes the Animator from this GameObject, replacing any Animator assigned in the
        // inspector.
        anim = GetComponent<Animator>();
        anim.SetBool("active", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            FindPlayer();
        }

        if (inTrigger == true)
        {
            if (Input.GetKeyDown("f") || CrossPlatformInputManager.GetButtonDown("Action"))
            {
                // IsPressed never clears, so the lever works once and later presses are ignored.
                if (IsPressed == false)
                {
                    IsPressed = true;
                    this.anim.SetBool("active", true);
                    StartCoroutine(coRoutineLeverTime(1.5f));
                }

            }
        }
    }

    private void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {

            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
                player = searchResult.GetComponent<PlayerController>();

            nextTimeToSearch = Time.time + 0.5f;
        }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;

            // Re-entering after the lever has been used does not bring the button back.
            if (IsPressed == false)
            {
                ActionButton.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
            this.ActionButton.SetActive(false);
        }
    }



    private IEnumerator coRoutineLeverTime(float waitTime1)
    {
        Debug.Log("Lever activated");
        yield return new WaitForSeconds(waitTime1);
        Debug.Log("switched to camera switch mode");
        StartCoroutine(coRoutineCamSwitch(0.10f));
    }
    private IEnumerator coRoutineCamSwitch(float waitTime)
    {
        Debug.Log("Co routine started");
        // The first wait is fixed at 0.1 s, and the waitTime argument only sets the trailing wait
        // after the laser is off. With the 1.5 s wait before this coroutine, the laser goes off
        // about 1.6 s after the press.
        yield return new WaitForSeconds(0.1f);
        ActionButton.SetActive(false);
        Bx.enabled = false;
        laser.enabled = false;
        LaserObject.enabled = false;
        AudioManager.instance.StopSound("LaserKill");
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Co routine ended");
    }


}
