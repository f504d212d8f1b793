/*
 * Lever that shows the action button while the player is in its trigger and, on the first Action
 * press there, sets TB and turns the animator's active flag on; TB never resets here, so the lever
 * works once.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class EarthGodLeverAnim1 : MonoBehaviour
{
    [SerializeField] bool inTrigger;
    public bool TB;
    [SerializeField] Animator anim;
    [SerializeField] GameObject ActionButton;
    // Start is called before the first frame update
    void Start()
    {
        ActionButton.SetActive(false);
        anim.SetBool("active", false);
    }

    void Update()
    {

        // Outside the trigger, or once used, the button is hidden 0.2 s later, and this Invoke is
        // queued again every frame in that case.
        if (inTrigger == true && TB == false)
        {
            ActionButton.SetActive(true);
        }
        else { Invoke("settActionButtonFalse", .2f); }
        // GetButtonDown is true only on the frame of the press.
        if (inTrigger == true && CrossPlatformInputManager.GetButtonDown("Action") && TB == false)
        {
            TB = true;
            anim.SetBool("active", true);//settrue the anim booleen
            
        }
       
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
            ActionButton.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
            ActionButton.SetActive(false);
        }
    }
    void settActionButtonFalse()
    {
        ActionButton.SetActive(false);
    }
}
