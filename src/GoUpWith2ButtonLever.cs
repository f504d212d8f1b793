/*
 * While the player is inside the trigger and the lever is not pressed, the action button shows;
 * otherwise it is hidden 0.2 seconds later. Action pressed inside sets IsPressed and the
 * animator's "active".
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// One of the two levers GoUpWith2ButtonGoingUpObject waits for. It stays pressed until that
/// object resets IsPressed and the animator's "active".
/// </summary>
public class GoUpWith2ButtonLever : MonoBehaviour
{
    public Animator anim;

    public bool inTrigger;
    public bool IsPressed;
    public GameObject ActionButton;
    void Start()
    {
        ActionButton.SetActive(false);
        // The animator on this object replaces any assigned in the inspector.
        anim = GetComponent<Animator>();
        anim.SetBool("active", false);
    }

    void Update()
    {
        if (inTrigger && !IsPressed)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            Invoke("buttonOf", 0.2f);
        }
        // IsPressed is not checked here, so pressing again only sets the same values.
        if (inTrigger && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            IsPressed = true;
            anim.SetBool("active", true);
        }
    }
    private void buttonOf()
    {
        ActionButton.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
        }
    }
}
