/*
 * Runs one door worked by the player: Player trigger contacts set inTrigger, and Update uses it to
 * show the action button and to turn an Action press into the animator flag. DoorUp then moves the
 * door on every frame while active.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// One button, one door. Action sets the animator's "active"; the animation's DoorActivate and
/// DoorDeactive events start and stop the rise toward PointUP. While the door is not rising,
/// DoorClosed is true and OnDeathOneButtonDoorReset moves it down.
/// </summary>
public class OneButtonDoor : MonoBehaviour
{
    public Transform PointUP;
    public GameObject door;
    public float speed = 0.5f;
    public bool inTrigger;
    public bool active;
    public Animator anim;
    public bool DoorClosed;
    public GameObject ActionButton;
    public bool PLaySOund;

    private void Start()
    {
        DoorClosed = true;
        anim.SetBool("active", false);
        this.ActionButton.SetActive(false);
    }

    private void Update()
    {
        if (inTrigger == true)
        {
            this.ActionButton.SetActive(true);
        }
        else
            Invoke("settActionButtonFalse", 0.2f);

        if (inTrigger == true && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            anim.SetBool("active", true);
        }

        DoorUp();
    }

    private void DoorActivate()
    {
        active = true;
    }
    private void DoorDeactive()
    {
        active = false;
        PLaySOund = false;
    }

    public void DoorUp()
    {
        if (active == true)
        {
            DoorClosed = false;
            // Each frame covers deltaTime*speed of the remaining distance: at 0.02 s and 0.5, that
            // is 1%, so the door slows near PointUP and never lands on it exactly.
            door.transform.position = Vector3.Lerp(door.transform.position, PointUP.position, Time.deltaTime * speed);

            // The sound plays once per rise, and DoorDeactive clears the flag for the next rise.
            if (PLaySOund == false)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PLaySOund = true;
            }
        }
        else
        {
            DoorClosed = true;
        }
    }

    private void settActionButtonFalse()
    {
        this.ActionButton.SetActive(false);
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
