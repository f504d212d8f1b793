/*
 * Lets the player take over a rotatable device from inside a trigger zone, and raises or lowers a
 * door according to a flag that this class never sets. Each Update looks for the player if needed
 * and shows the action button while TriggerObject reports the player inside. A fresh Vertical
 * press from a grounded, idle, non-attacking player toggles operating mode. RotateAndFire then
 * aims the device and moves the door. Operating mode flips playerControlled on the shared
 * PlayerController, so the player and this device take turns owning the input.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MovableOnLaserTriggerBouncingDoorUnlock : MonoBehaviour
{
    public float minClamp;
    public float rotateSpeed = 20f;
    public float maxClamp = 90f;
    /// <summary>
    /// Starts at 0 and is clamped only on frames where canActivate is true, so the first operated
    /// frame snaps it into the minClamp to maxClamp range.
    /// </summary>
    private float xRotation;
    public bool CanOperate ;
    /// <summary>
    /// Previous Vertical reading. Comparing whether it is zero with the current reading turns a
    /// held axis into a single press.
    /// </summary>
    private float pressed;
    public bool canActivate;
    public PlayerController playerScript;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    private Outline OutlineScript1;
    public GameObject ShootBase;
    private Outline OutlineScript2;
    /// <summary>
    /// True until the device is first operated. Until then Update leaves the outlines alone, so the
    /// 0.1 s flash from Start can play out.
    /// </summary>
    private bool neverActivated;
    public OnTriggerEnterMakeLaserBoolActive TriggerObject;
    public GameObject OnGreenIndicator;
    public GameObject OffRedIndicator;
    /// <summary>
    /// Not written by this class. Whatever sets it decides whether the door rises toward PointUP or
    /// sinks toward PointDown.
    /// </summary>
    public bool inTriggerDoorr;
    public Transform PointUP;
    public Transform PointDown;
    public GameObject door;
    public float speed = 0.5f;
    /// <summary>
    /// Remembers that the door was last opening, so DoorOpeningSound plays once per open and once
    /// per close rather than every frame.
    /// </summary>
    public bool PaSOund;


    private void Awake()
    {
        OutlineScript1 = GetComponent<Outline>();
        OutlineScript2 = ShootBase.GetComponent<Outline>();
    }

    void Start()
    {
        CanOperate = false;
        OnGreenIndicator.SetActive(false);
        OffRedIndicator.SetActive(true);
        ActionButton.SetActive(false);
        OutlineScript1.enabled = true;
        OutlineScript2.enabled = true;
        neverActivated = true;
        Invoke("Off", 0.1f);
    }

    void Off()
    {
        OutlineScript1.enabled = false;
        OutlineScript2.enabled = false;
    }

    void Update()
    {
        if (!neverActivated && !canActivate)
        {
            OutlineScript1.enabled = false;
            OutlineScript2.enabled = false;
        }

        if (playerScript == null)
        {
            FindPlayer();
        }

        if (TriggerObject.inTrigger)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Queued on every frame the player is outside, so the button disappears about 0.2 s
            // after the player leaves.
            Invoke("ActionButonOff", 0.2f);
        }


        if (TriggerObject.inTrigger && playerScript != null && playerScript.isGrounded)
        {
            if (!playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack"))
            {
                if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle"))
                {

                    float v = CrossPlatformInputManager.GetAxis("Vertical");
                    // Edge check. With pressed 0 and v 1 the two sides differ, so pressed becomes
                    // 1 and the mode toggles. While the key is held at 1 both sides are true and
                    // nothing happens. Releasing sets pressed back to 0 without a toggle.
                    if ((v != 0) != (pressed != 0))
                    {
                        pressed = v;
                        if (v != 0)
                        {
                            canActivate = !canActivate;
                            AudioManager.instance.PlaySound("InteractArrowShooter");
                            playerScript.playerControlled = !playerScript.playerControlled;
                        }
                    }
                }
            }

        }

        RotateAndFire();
    }

    void RotateAndFire()
    {

        if (canActivate)
        {
            OutlineScript1.enabled = true;
            OutlineScript2.enabled = true;
            neverActivated = false;
            // Zeroing velocity and the speed parameter on each operated frame keeps the player
            // standing still while aiming.
            playerScript.myRB.velocity = Vector2.zero;
            playerScript.anim.SetFloat("speed", 0);
            // Holding Horizontal at 1 with rotateSpeed 20 and a 0.02 s frame lowers xRotation by
            // 0.4 degrees per frame, stopping at minClamp.
            xRotation = Mathf.Clamp(xRotation - CrossPlatformInputManager.GetAxis("Horizontal") * rotateSpeed * Time.deltaTime, minClamp, maxClamp);
            transform.eulerAngles = new Vector3(xRotation, 90, 89.507f);
        }

        if (inTriggerDoorr)
        {
            OnGreenIndicator.SetActive(true);
            OffRedIndicator.SetActive(false);

            if (!PaSOund)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PaSOund = true;
            }

            // Each frame the door covers a fraction deltaTime*speed of the remaining distance. At
            // 60 fps with speed 0.5 that is about 0.8 percent, so the door eases toward the point
            // without arriving exactly.
            door.transform.position = Vector3.Lerp(door.transform.position, PointUP.position, Time.deltaTime * speed);

        }

        else
        {
            OnGreenIndicator.SetActive(false);
            OffRedIndicator.SetActive(true);
            if (PaSOund)
            {
                AudioManager.instance.PlaySound("DoorOpeningSound");
                PaSOund = false;
            }

            door.transform.position = Vector3.Lerp(door.transform.position, PointDown.position, Time.deltaTime * speed);
        }
    }

    private void FindPlayer()
    {
        // Searches for the Player tag at most once every 0.5 s while no PlayerController is
        // cached.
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

    void ActionButonOff()
    {
        ActionButton.SetActive(false);
    }



}
