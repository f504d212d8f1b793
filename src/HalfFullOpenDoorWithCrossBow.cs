/*
 * Half-opens a door from a lever. The player must be inside this trigger, grounded, and not in a
 * layer-0 animator state tagged "Attack" when pressing Action. That marks the lever active and
 * sets the door animator to HalfOpen with FullOpen off, and a sound plays one second later at most
 * once. The player controller is looked up by tag at most every half second.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class HalfFullOpenDoorWithCrossBow : MonoBehaviour
{
    [SerializeField] private Animator animDoor;

    public Animator anim;

    public bool inTrigger;
    private bool active;

    public GameObject ActionButton;

    public PlayerController playerScript;

    private float nextTimeToSearch;

    private bool soundPlayed;

    void Start()
    {
        anim.SetBool("active", false);
        ActionButton.SetActive(false);
    }

    void Update()
    {
        // The prompt logic runs before the player lookup, so the button shows even while
        // playerScript is still null.
        if (inTrigger && active == false)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Each frame this branch runs schedules another delayed hide 0.2 s later.
            Invoke("settActionButtonFalse", 0.2f);
        }
        if (playerScript == null)
        {
            FindPlayer();
        }

        if (playerScript == null)
        {
            return;
        }
        if (inTrigger && playerScript.isGrounded)
        { 
            if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack") == false)
            {
                if (CrossPlatformInputManager.GetButtonDown("Action"))
                {
                    active = true;
                    anim.SetBool("active", true);
                    animDoor.SetBool("HalfOpen", true);
                    animDoor.SetBool("FullOpen", false);
                    if (soundPlayed == false)
                    {
                        Invoke("K", 1f);
                        soundPlayed = true;
                    }
                }
            }
        }
    }

    void K()
    {
        AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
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
