/*
 * Runs a final-door lever. Player entry and exit through this trigger set inTrigger, and each
 * frame, once a PlayerController is found, the action button shows only while the player is
 * inside, facing right, and the lever is not yet active. Pressing Action inside sets the lever
 * animator's "active" flag. DoorActivate and DoorDeactive, which nothing here calls, set the
 * active field that DoorUp reads. DoorUp then starts the door animation, plays the opening sound
 * and disables the canvas.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class FinalDoorOpening : MonoBehaviour
{

    public bool inTrigger;
    private bool active;

    [SerializeField] private Animator anim;
    [SerializeField] private Animator FiDorAnim;

    [SerializeField] private PlayerController playerScript;

    private float nextTimeToSearch;

    public GameObject ActionButton;

    private bool soundPlayed;

    [SerializeField] private Canvas Canva;

    void Start()
    {
        anim.SetBool("active", false);
        FiDorAnim.SetBool("FiActive", false);
        ActionButton.SetActive(false);
    }

    void Update()
    {
        if (playerScript == null)
        {
            FindPlayer();
        }

        if (playerScript == null)
        {
            return;
        }

        if (inTrigger && !active && playerScript.facingRightt)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // The hide is delayed by 0.2 s, and every frame this branch runs schedules another
            // Invoke.
            Invoke("settActionButtonFalse", 0.2f);
        }

        // Facing left hides the button at once instead of waiting for the delayed hide above.
        if (playerScript.facingRightt == false)
        {
            ActionButton.SetActive(false);
        }

        if (inTrigger && CrossPlatformInputManager.GetButtonDown("Action")) 
        {
            anim.SetBool("active", true);
        }

        DoorUp();

    }

    void DoorActivate()
    {
        active = true;
    }

    void DoorDeactive()
    {
        active = false;
    }

    public void DoorUp()
    {
        if (active == true && soundPlayed == false)
        {
            FiDorAnim.SetBool("FiActive", true);
            AudioManager.instance.PlaySound("DoorOpeningSound");
            Canva.enabled = false;
            // soundPlayed latches, so the animation, sound and canvas change happen only on the
            // first frame active is seen true.
            soundPlayed = true;
        }
    }

    void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
            {
                playerScript = searchResult.GetComponent<PlayerController>();
            }
            nextTimeToSearch = Time.time + 0.5f;
        }
    }

    void settActionButtonFalse()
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
