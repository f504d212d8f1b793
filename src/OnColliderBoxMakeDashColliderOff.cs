/*
 * Turns the assigned collider into a pass-through trigger while a Box-tagged object overlaps this
 * trigger, and makes it solid again when that object leaves.
 */
using UnityEngine;

public class OnColliderBoxMakeDashColliderOff : MonoBehaviour
{

    [SerializeField] private BoxCollider2D colider;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerStay2D(Collider2D other)
    {

        if (other.tag == "Box")
        {
            colider.isTrigger = true;
        }

    }



    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Box")
        {
            colider.isTrigger = false;
        }
    }
}
