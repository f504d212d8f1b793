/*
 * Runs a four-lever puzzle. Each frame, every ToggleButton's canActivate flag is copied onto its
 * animator's "active" bool. When the first and fourth flags are false and the second and third are
 * true, all buttons are hidden and disabled, and St is scheduled for 1.5 seconds later. St sets
 * solved, which makes Update slide the door toward PointUP, and plays the opening sound once.
 */
using UnityEngine;

public class LeverPuzzle : MonoBehaviour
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
    public Transform PointUP;
    public GameObject door;
    /// <summary>
    /// When true, St skips the door sound; St sets it after the first play so later St calls stay
    /// silent.
    /// </summary>
    public bool PlaaySOund;
    public float speed = 0.5f;
     void Start()
    {
        anim.SetBool("active", false);
        anim2.SetBool("active", false);
        anim3.SetBool("active", false);
        anim4.SetBool("active", false);
        solved = false;
    }
    void Update()
    {
        LeverMove();
        if (!TB.canActivate && TB2.canActivate && TB3.canActivate && !TB4.canActivate)
        {
            TB.ActionButton.SetActive(false);
            TB2.ActionButton.SetActive(false);
            TB3.ActionButton.SetActive(false);
            TB4.ActionButton.SetActive(false);

            TB.enabled = false;
            TB2.enabled = false;
            TB3.enabled = false;
            TB4.enabled = false;
            Invoke("St",1.5f);
        }
        if (solved)
        {
            
            // Each frame the door moves a fraction of the remaining gap. At speed 0.5 and 60 fps
            // that is about 0.83%, so the door eases in and never quite reaches PointUP.
            door.transform.position = Vector3.Lerp(door.transform.position, PointUP.position, Time.deltaTime* speed);
            
        }
    }
    public void LeverMove() //Анимация для каждой кнопки
    {
        if (!TB.canActivate)
        {
            anim.SetBool("active", false);
        }
        else 
        {
            anim.SetBool("active", true);
        }
        if (!TB2.canActivate)
        {
            anim2.SetBool("active", false);
        }
        else
        {
            anim2.SetBool("active", true);
        }
        if (!TB3.canActivate)
        {
            anim3.SetBool("active", false);
        }
        else
        {
            anim3.SetBool("active", true);
        }
        if (!TB4.canActivate)
        {
            anim4.SetBool("active", false);
        }
        else
        {
            anim4.SetBool("active", true);
        }

    }
    void levelSound()
    {
        AudioManager.instance.PlaySound("Lever");

    }
    private void St()
    {
        solved = true;
        if (!PlaaySOund)
        {
            AudioManager.instance.PlaySound("DoorOpeningSound");
            PlaaySOund = true;
        }
    }
}
