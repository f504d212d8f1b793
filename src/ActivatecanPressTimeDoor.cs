/*
 * When a TimeDoor-tagged collider enters, turns the animator's active flag off and clears the
 * press-again and sound flags on DT.
 */
using UnityEngine;

public class ActivatecanPressTimeDoor : MonoBehaviour
{
    public TimeDoor DT;
    public Animator anim;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "TimeDoor")
        {
            anim.SetBool("active", false);
            DT.canPressAgain = false;
            DT.PLaySOund = false;
            DT.PLaySOundC = false;
            DT.canPLaySOundC = false;
        }
    }
}
