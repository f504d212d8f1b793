/*
 * Mirrors a ToggleButton's canActivate onto the lever animator each frame and clears canActivate
 * when the player is dead. On death the driven animators' press flags are left as they are. Normal
 * and Advance hold the same toggle logic for the two driven animators.
 */
using UnityEngine;

public class FirePuzzleLever3 : MonoBehaviour
{
    public ToggleButton TBut;

    public Animator animLev;
    public Animator animObject1;
    public Animator animObject2;

    void Start()
    {
        
    }

    void Update()
    {
        LeverMove();

        if (GameMaster.gm.PlayerIsDead)
        {
            TBut.canActivate = false;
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
        // The four branches cover every pair of the two press flags and invert both. false/false
        // becomes true/true, true/true becomes false/false, true/false becomes false/true, and the
        // remaining false/true becomes true/false.
        if (animObject1.GetBool("press") == false && animObject2.GetBool("press") == false) 
        {
            animObject1.SetBool("press", true);
            animObject2.SetBool("press", true);
        }
        else if (animObject1.GetBool("press") == true && animObject2.GetBool("press") == true)
        {
            animObject1.SetBool("press", false);
            animObject2.SetBool("press", false);
        }
        else if (animObject1.GetBool("press") == true && animObject2.GetBool("press") == false)
        {
            animObject1.SetBool("press", false);
            animObject2.SetBool("press", true);
        }
        else
        {
            animObject1.SetBool("press", true);
            animObject2.SetBool("press", false);
        }
    }
    /// <summary>
    /// Advance has the same body as Normal, so either call inverts both press flags.
    /// </summary>
    void Advance()
    {
        if (animObject1.GetBool("press") == false && animObject2.GetBool("press") == false)
        {
            animObject1.SetBool("press", true);
            animObject2.SetBool("press", true);
        }
        else if (animObject1.GetBool("press") == true && animObject2.GetBool("press") == true)
        {
            animObject1.SetBool("press", false);
            animObject2.SetBool("press", false);
        }
        else if (animObject1.GetBool("press") == true && animObject2.GetBool("press") == false)
        {
            animObject1.SetBool("press", false);
            animObject2.SetBool("press", true);
        }
        else
        {
            animObject1.SetBool("press", true);
            animObject2.SetBool("press", false);
        }
    }

}
