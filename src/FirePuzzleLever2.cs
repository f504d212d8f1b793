/*
 * Mirrors a ToggleButton's canActivate onto the lever animator every frame, and on player death
 * clears canActivate and both driven animators' "press" flags.
 */
using UnityEngine;

public class FirePuzzleLever2 : MonoBehaviour
{
    public ToggleButton TBut;

    public Animator animLev;
    public Animator animObject2;
    public Animator animObject3;

    void Start()
    {
        
    }

    void Update()
    {
        LeverMove();

        if (GameMaster.gm.PlayerIsDead)
        {
            TBut.canActivate = false;
            animObject2.SetBool("press", false);
            animObject3.SetBool("press", false);
        }
    }

    public void LeverMove()
    {
        if (TBut.canActivate == false)
        {
            animLev.SetBool("active", false);
        }
        else
        {
            animLev.SetBool("active", true);
        }
    }

    void levelSound()
    {
        AudioManager.instance.PlaySound("Lever");
    }

    void Normal()
    {
        // Normal flips animObject2's press flag and always turns animObject3's off; for example
        // press true on animObject2 becomes false.
        if (animObject2.GetBool("press") == true)
        {
            animObject2.SetBool("press", false);
        }
        else
        {
            animObject2.SetBool("press", true);
        }
        animObject3.SetBool("press", false);
    }

    void Advance()
    {
        // Advance flips animObject2 the same way but turns animObject3's press on, so the two
        // methods differ only in animObject3's target.
        if (animObject2.GetBool("press") == true)
        {
            animObject2.SetBool("press", false);
        }
        else
        {
            animObject2.SetBool("press", true);
        }
        animObject3.SetBool("press", true);
    }

}
