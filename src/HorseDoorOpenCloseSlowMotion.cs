/*
 * Raises two doors toward their upper points and lowers them back, easing them each frame with
 * Lerp. When the player is in the trigger and presses Action, the animator's active bool is set.
 * The active field that DoorUp reads is changed only by DoorActivate and DoorDeactive, which
 * nothing in this class calls. Update first handles the action button and the throttled player
 * lookup, and it returns before DoorUp while no player has been found.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class HorseDoorOpenCloseSlowMotion : MonoBehaviour
{
    public Transform PointUP;
    public GameObject door;
    public Transform PointDown;
    public float speed = 0.5f;
    public Transform PointUP2;
    public GameObject door2;
    public Transform PointDown2;
    public float Door2speed = 0.5f;
    public float Door2speedFastUpReset = 0.5f;
    public bool inTrigger;
    public bool active;
    public Animator anim;
    public PlayerController playerScript;
    private float nextTimeToSearch;
    public bool DoorClosed;
    public GameObject ActionButton;
    public bool PLaySOund;


    // Start is called before the first frame update
    private void Start()
    {
        DoorClosed = true;
        anim.SetBool("active", false);
        this.ActionButton.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        // The button shows in the trigger until the doors become active; otherwise it is hidden
        // 0.2 s later through Invoke.
        if (inTrigger == true && active == false)
        {
            this.ActionButton.SetActive(true);
        }
        else
            Invoke("settActionButtonFalse", 0.2f);

        if (playerScript == null)
        {
            FindPlayer();
        }

        if (playerScript == null)
        {
            return;
        }

        if (inTrigger == true)
        {
            if (CrossPlatformInputManager.GetButtonDown("Action"))
            {
                anim.SetBool("active", true);
            }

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
    }

    public void DoorUp()
    {
        if (active == true)
        {
            // Each frame covers Time.deltaTime × speed of the remaining distance; at 60 fps a
            // speed of 0.5 covers about 0.8%, so the door eases out and slows as it nears the
            // target.
            door.transform.position = Vector3.Lerp(door.transform.position, PointUP.position, Time.deltaTime * speed);
            door2.transform.position = Vector3.Lerp(door2.transform.position, PointUP2.position, Time.deltaTime * Door2speed);

            // Nothing here resets PLaySOund, so the opening sound plays once per component
            // lifetime.
            if (PLaySOund == false)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PLaySOund = true;
            }

        }

        if (active == false)
        {
            door.transform.position = Vector3.Lerp(door.transform.position, PointDown.position, Time.deltaTime * speed);
            // Door two returns at its own reset speed, which is separate from its raising speed.
            door2.transform.position = Vector3.Lerp(door2.transform.position, PointDown2.position, Time.deltaTime * Door2speedFastUpReset);
            // Set as soon as lowering begins, not when the door arrives.
            DoorClosed = true;
        }
    }
    private void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
                playerScript = searchResult.GetComponent<PlayerController>();

            // Searches at most once every 0.5 s, whether or not a player was found.
            nextTimeToSearch = Time.time + 0.5f;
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
