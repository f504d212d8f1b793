/*
 * Mirrors a ToggleButton's canActivate onto the lever animator each frame. When GameMaster reports
 * the player dead, it clears canActivate and both driven animators' "press" flags. Normal and
 * Advance, not called here, turn both press flags off or on together.
 */
using UnityEngine;

public class FirePuzzleLever1 : MonoBehaviour
{
    public ToggleButton TBut;

    public Animator animLev;
    public Animator animObject1;
    public Animator animObject4;

    void Start()
    {
        
    }

    void Update()
    {
        LeverMove();

        if (GameMaster.gm.PlayerIsDead)
        {
            TBut.canActivate = false;
            animObject1.SetBool("press", false);
            animObject4.SetBool("press", false);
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
        animObject1.SetBool("press", false);
        animObject4.SetBool("press", false);
    }

    void Advance()
    {
        animObject1.SetBool("press", true);
        animObject4.SetBool("press", true);
    }


}
