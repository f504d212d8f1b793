/*
 * Makes the assigned collider pass-through for as long as an FPlatform-tagged object stays in this
 * trigger, and solid again when it exits.
 */
using UnityEngine;

public class OnCollisionBoxMakeDashColliderOff2 : MonoBehaviour
{
    [SerializeField] private BoxCollider2D colider;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerStay2D(Collider2D other)
    {
        
        if (other.tag == "FPlatform" )
        {
            colider.isTrigger = true;
        }
       
    }



    /// <summary>
    /// Any FPlatform exit resets it. If another one is still inside, the next Stay callback sets it
    /// back to a trigger.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "FPlatform")
        {
            colider.isTrigger = false;
        }
    }
}
