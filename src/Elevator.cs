/*
 * Moves a platform between two target points depending on a toggle button, checked every physics
 * step. FixedUpdate calls ElevatorMove, which starts a new coroutine each step. Each coroutine
 * sets the restriction colliders at once, waits one second, then moves the platform one
 * speed-limited step, so the platform starts moving about a second after the button changes. The
 * canplay flag keeps the quick-move sound to one play per direction change. Players and boxes
 * touching the platform are parented to it so they ride along.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Elevator : MonoBehaviour
{

    public Transform targetup;
    public Transform targetdown;
    public float speed;
    public Collider2D PlayerRestrictionBar1;
    public Collider2D PlayerRestrictionBar2;
    public ToggleButton TB;
    AudioManager audioManager;
    public Animator anim;
    public bool IsQuickMovePlatform;
    private bool canplay;
    public string ElevatorSound = "ElevatorSound";
    public bool is12Level;
    public GameMaster gam;



    void Start()
    {
        
        audioManager = AudioManager.instance;
        if (audioManager == null)
        {
            Debug.LogError("No Audio Manager in The Scene");
        }
        anim.SetBool("active", false);
    }
    private void FixedUpdate()
    {
        // On the is12Level level, a dead player forces the button off, which sends the platform
        // back toward targetup.
        if (is12Level && gam.PlayerIsDead)
        {
            TB.canActivate = false;
        }
        
            ElevatorMove();
        
    }

    public void ElevatorMove()
    {
        // Button off drives toward targetup, button on toward targetdown.
        if (TB.canActivate == false)
        {
            anim.SetBool("active", false);
            StartCoroutine(Activate());
        }
        else
        {
            anim.SetBool("active", true);
            StartCoroutine(reActivate());
        }
    }

    public IEnumerator Activate()
    {
        

        // The bars stay enabled until the platform sits exactly on the target; MoveTowards lands
        // on the target once the remaining distance fits in one step.
        if (transform.position != targetup.transform.position)
        {
            PlayerRestrictionBar1.enabled = true;
            PlayerRestrictionBar2.enabled = true;
        }

        if (transform.position == targetup.transform.position)
        {
            PlayerRestrictionBar1.enabled = false;
            PlayerRestrictionBar2.enabled = false;
        }
        
        yield return new WaitForSeconds(1.0F);
        // Checked after the wait, so this fires when a coroutine started while the button was off
        // finds it on; setting canplay keeps the other pending coroutines from queuing the sound
        // again.
        if (IsQuickMovePlatform && !canplay && TB.canActivate)
        {
            

            Invoke("Can", 1.0F);

            canplay = true;
        }

           

        // At speed 2 and a 0.02 s fixed step, each coroutine moves the platform 0.04 units.
        float step = speed * Time.fixedDeltaTime;
        transform.position = Vector3.MoveTowards(transform.position, targetup.position, step);
    }
    public IEnumerator reActivate()
    {
       
        if (transform.position != targetdown.transform.position)
        {
            PlayerRestrictionBar1.enabled = true;
            PlayerRestrictionBar2.enabled = true;
        }

        if (transform.position == targetdown.transform.position)
        {
            PlayerRestrictionBar1.enabled = false;
            PlayerRestrictionBar2.enabled = false;
        }

        yield return new WaitForSeconds(1.0F);
        if (IsQuickMovePlatform && canplay && !TB.canActivate)
        {
            
            Invoke("Can", 1.0F);

            canplay = false;
        }

        

        float step = speed * Time.fixedDeltaTime;
        transform.position = Vector3.MoveTowards(transform.position, targetdown.position, step);
    }

    void levelSound()
    {
        AudioManager.instance.PlaySound("Lever");
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
            other.transform.parent = transform;
        if (other.gameObject.tag == "Box" || other.gameObject.tag == "DoorOpnerBox")
            other.transform.parent = transform;

    }

    void OnCollisionExit2D(Collision2D other)
    {
        // Any object leaving contact is unparented, whatever its tag.
        other.transform.SetParent(null);
    }
    void Can()
    {
        AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
    }
}
