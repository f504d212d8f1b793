/*
 * Starts a sideways platform animation when its button switch is on and resets it when the player
 * dies. While the switch is on, Update starts a Move coroutine every frame, and each one sets
 * Elvanim's Move flag after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElevatorSideWays : MonoBehaviour
{
    public OneButtonSwitchForSideWaysElv ButtonSwitch;
    public Animator anim;
    public Animator Elvanim;
    public GameMaster Gmm;

    void Start()
    {
        anim.SetBool("active", false);
    }

    void Update()
    {
        // Turns the switch off, clears Move and rebinds this object's own Animator.
        if (Gmm.PlayerIsDead)
        {
            ButtonSwitch.canActivate = false;
            Elvanim.SetBool("Move", false);
            gameObject.GetComponent<Animator>().Rebind();
        }
        ElevatorMoveSideWays();
    }

    public void ElevatorMoveSideWays()
    {
        if (ButtonSwitch.canActivate == true)
        {
            anim.SetBool("active", true);
            StartCoroutine(Move());
        }
        else
        {
            anim.SetBool("active", false);
        }
    }

    IEnumerator Move()
    {
        
        yield return new WaitForSeconds(1.0F);
        Elvanim.SetBool("Move", true);
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
            other.transform.parent = transform;
        if (other.gameObject.tag == "Box")
            other.transform.parent = transform;
    }

    void OnCollisionExit2D(Collision2D other)
    {
        other.transform.SetParent(null);
    }
}
