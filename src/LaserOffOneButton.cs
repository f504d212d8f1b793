/*
 * Runs a one-time lever that switches a laser off. With the player inside this trigger, grounded,
 * idle and not attacking, pressing f or Action sets IsPressed, plays the lever animation and takes
 * control from the player. After 1.5 s the view moves to Cam2. 0.2 s later the laser, its renderer
 * and the dash collider object are turned off. 4 s after that the main camera and player control
 * come back. The trigger callbacks keep inTrigger and the action button in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class LaserOffOneButton : MonoBehaviour
{
    public  bool inTrigger;
    public bool IsPressed;
    private Animator anim;
    public Camera CamMain;
    public Camera Cam2;
    public  PlayerController player;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    [SerializeField] private Renderer LaserObject;
    [SerializeField] private Laser laser;
    [SerializeField] private GameObject laserColliderDash;
    void Start()
    {
        
        LaserObject.GetComponent<Renderer>();
        LaserObject.enabled = true;
        laser.enabled = true;
        laserColliderDash.SetActive(true);
        Cam2.enabled = false;
        ActionButton.SetActive(false);
        anim = GetComponent<Animator>();
        anim.SetBool("active", false);
    }

    void Update()
    {
        // FindPlayer searches by tag at most every 0.5 s and keeps the result once found.
        if (player == null)
        {
            FindPlayer();
        }
        if (inTrigger == true)
        {
            if (Input.GetKeyDown("f") || CrossPlatformInputManager.GetButtonDown("Action"))
            {

                // Nothing in this class clears IsPressed, so the lever works once per scene load.
                if (IsPressed == false)
                {
                    if (player.isGrounded == true)
                    {
                        if (player.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack") == false)
                        {
                            if (player.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle"))
                            {
                                IsPressed = true;
                                anim.SetBool("active", true);
                                player.playerControlled = false;
                                StartCoroutine(coRoutineLeverTime(1.5f));
                            }
                        }
                    }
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
            {
                player = searchResult.GetComponent<PlayerController>();
            }
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag =="Player")
        {
            inTrigger = true;
            // After the lever has been used, entering again no longer shows the button.
            if(IsPressed == false)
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
            ActionButton.SetActive(false);
        }
    }
    IEnumerator coRoutineLeverTime(float waitTime1)
    {
        yield return new WaitForSeconds(waitTime1);
        // Timing from the press: camera switch at 1.5 s, laser off at 1.7 s, control back at 5.7
        // s.
        StartCoroutine(coRoutineCamSwitch(4f));
    }
    IEnumerator coRoutineCamSwitch(float waitTime)
    {
        CamMain.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(0.2f);
        ActionButton.SetActive(false);
        laser.enabled = false;
        laserColliderDash.SetActive(false);
        LaserObject.enabled = false;
        yield return new WaitForSeconds(waitTime);
        Cam2.enabled = false;
        CamMain.enabled = true;
        player.playerControlled = true;
    }
}
