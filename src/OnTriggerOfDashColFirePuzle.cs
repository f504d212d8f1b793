/*
 * Lets the assigned capsule collider be passed through while a FireProtection-tagged object
 * overlaps this trigger, and restores it to solid when that object exits.
 */
using UnityEngine;

public class OnTriggerOfDashColFirePuzle : MonoBehaviour
{

    [SerializeField] private CapsuleCollider2D colider;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "FireProtection")
            colider.isTrigger = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "FireProtection")
            colider.isTrigger = false;
    }



}
