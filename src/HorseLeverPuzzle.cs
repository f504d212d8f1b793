/*
 * Four-lever puzzle: each frame, the four lever animators mirror their ToggleButton's canActivate.
 * The pattern on, off, off, on disables all four toggles and, 1.5 s later, marks the puzzle
 * solved. Solving runs a short coroutine chain once, which turns off the laser's collider, script
 * and renderer and stops its sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HorseLeverPuzzle : MonoBehaviour
{
    public Animator anim;
    public Animator anim2;
    public Animator anim3;
    public Animator anim4;
    public ToggleButton TB;
    public ToggleButton TB2;
    public ToggleButton TB3;
    public ToggleButton TB4;
    private bool solved;
    public bool IsPressed;

    public Renderer LaserObject;
    public Laser laser;
    public BoxCollider2D Bx;

    // Start is called before the first frame update
    private void Start()
    {

        anim.SetBool("active", false);
        anim2.SetBool("active", false);
        anim3.SetBool("active", false);
        anim4.SetBool("active", false);
        solved = false;

    }

    // Update is called once per frame
    private void Update()
    {

        LeverMove();

        // Only TB and TB4 on with TB2 and TB3 off is a match; for example, all four on is not.
        // While the match holds, another St call is scheduled on every frame.
        if (TB.canActivate == true &&  TB2.canActivate == false && TB3.canActivate == false && TB4.canActivate == true)
        {
            TB.ActionButton.SetActive(false);
            TB2.ActionButton.SetActive(false);
            TB3.ActionButton.SetActive(false);
            TB4.ActionButton.SetActive(false);
            this.TB.enabled = false;
            this.TB2.enabled = false;
            this.TB3.enabled = false;
            this.TB4.enabled = false;
            Invoke("St", 1.5f);
        }

        if (solved == true)
        {
                // IsPressed latches so the laser shutdown starts only once, even though repeated
                // St calls keep setting solved.
                if (IsPressed == false)
                {
                    StartCoroutine(coRoutineLeverTime(0.001f));
                    IsPressed = true;
               }
            // solved is cleared every time, so the latch check runs again only after St has fired.
            solved = false;
        }
    }

    public void LeverMove()
    {

        if (TB.canActivate == false)
        {
            anim.SetBool("active", false);
        }
        else
            anim.SetBool("active", true);

        if (TB2.canActivate == false)
        {
            anim2.SetBool("active", false);
        }
        else
            anim2.SetBool("active", true);

        if (TB3.canActivate == false)
        {
            anim3.SetBool("active", false);
        }
        else
            anim3.SetBool("active", true);

        if (TB4.canActivate == false)
        {
            anim4.SetBool("active", false);
        }
        else
            anim4.SetBool("active", true);

    }

    private IEnumerator coRoutineLeverTime(float waitTime1)
    {
        Debug.Log("Lever activated");
        yield return new WaitForSeconds(waitTime1);
        Debug.Log("switched to camera switch mode");
        StartCoroutine(coRoutineCamSwitch(0.001f));

    }

    private IEnumerator coRoutineCamSwitch(float waitTime)
    {
        Debug.Log("Co routine started");
        // Both waits are 0.001 s, so the laser goes off within a frame or two of solved being
        // seen.
        yield return new WaitForSeconds(0.001f);
        Bx.enabled = false;
        laser.enabled = false;
        LaserObject.enabled = false;
        AudioManager.instance.StopSound("LaserKill");
        yield return new WaitForSeconds(waitTime);
        Debug.Log("Co routine ended");
    }

    /// <summary>
    /// Plays the lever sound; nothing in this class calls it.
    /// </summary>
    private void levelSound()
    {
        AudioManager.instance.PlaySound("Lever");
    }

    private void St()
    {
        solved = true;
    }


}
