/*
 * Drives a ridden horse on a 2D rigidbody. Update reads input, switches cameras and on-screen
 * buttons, and handles the stop, end and death states. FixedUpdate applies the speed and any
 * queued jump under the same mounted, alive and not-stopped check, and the two methods communicate
 * through moveSpeed and jumpCheck. State is shared with the player's controller (mounted,
 * facingRightt, playerControlled) and the game master (PlayerIsDead, PlayerIsRespawned), while
 * trigger contacts set ActionBCheck and StopActionBCheck.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class HorseControlPlayer : MonoBehaviour
{
    public bool playerControlled;
    public bool riderAtLeftSide;
    public PlayerController pl;
    public Transform riderPositionTransform;

    public Animator anim;

    #region Movement
    [SerializeField]
    private float moveSpeed;
    private bool jumpCheck;
    [SerializeField]
    private float jumpForce;
    private Rigidbody2D myRigidbody;
    public bool grounded;
    public LayerMask whatIsGround;
    private Collider2D myCollider;

    #endregion

    #region Player 2 Control Area

    public GameObject ActionBut;
    public bool ActionBCheck;
    public GameObject StopActionBut;
    public bool StopActionBCheck;

    #endregion

    #region Buttons
    public GameObject PlayerLeftButton;
    public GameObject PlayerRightButton;
    public GameObject HorseLeftButton;
    public GameObject HorseRightButton;

    public Button HorseLeftButtonB;
    public Button HorseRightButtonB;
    #endregion

    #region End, Death and Camera
    public bool HorseDead;
    public bool endPoint;
    public GameMaster ggm;
    [SerializeField]
    private CameraFollow Cmff;
    /// <summary>
    /// Latches the camera switch so HorseCam is called once per mount rather than every frame; it
    /// is cleared whenever PlayerCam is restored.
    /// </summary>
    private bool horseCamActive;
    [SerializeField]
    private DeathTriggerRagdoll Horseragdoll;
    public bool HorseRagdollInstantiated;

    #endregion

    #region Colliders
    [SerializeField]
    private BoxCollider2D BoxCol;
    [SerializeField]
    private CapsuleCollider2D CapCol;
    [SerializeField]
    private CircleCollider2D CirCol;
    #endregion

    /// <summary>
    /// Records that the ragdoll's Die has been called, so the one-shot block in Update cannot
    /// repeat it; HorseRagdollInstantiated is never set true by this class itself.
    /// </summary>
    public bool RagdollDoneInstantaition;
    // Start is called before the first frame update
    private void Start()
    {
        anim.GetComponent<Animator>();
        this.myRigidbody = this.GetComponent<Rigidbody2D>();
        this.myCollider = this.GetComponent<Collider2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Re-acquires the player by tag when the reference is lost, but not while the game master
        // reports the player dead.
        if (pl == null && ggm.PlayerIsDead == false)
        {
            pl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        }

        // The action button shows only while the player is in the trigger and facing right;
        // otherwise it is hidden 0.2 s later through Invoke, and a new delayed call is queued on
        // every such frame.
        if (ActionBCheck == true && pl.facingRightt == true)
        {
            ActionBut.SetActive(true);
        }
        else
            Invoke("ActionButOff", 0.2f);

        // Facing left hides the button at once instead of waiting for the delayed call.
        if (pl.facingRightt == false)
        {
            ActionBut.SetActive(false);
        }

        if (pl.mounted == true && HorseDead == false && StopActionBCheck == false)
        {

            if (horseCamActive == false)
            {
                Cmff.HorseCam();
                horseCamActive = true;
            }
            HorseLeftButton.SetActive(true);
            HorseRightButton.SetActive(true);

            // While riding, the player's movement buttons are hidden 0.2 s later and the horse
            // buttons take their place.
            Invoke("BUTonOff", 0.2f);

            anim.SetFloat("Forward", 1f);
            // grounded is refreshed only while riding, and it gates the jump below.
            grounded = Physics2D.IsTouchingLayers(myCollider, whatIsGround);

            #region Buttons Horse speed
            // Pressing right speeds the horse up and pressing left slows it, and releasing either
            // returns it to the 450 cruise. All three values are positive, so left never reverses
            // the horse. At a 0.02 s fixed step, 600 gives 12, 450 gives 9 and 200 gives 4 units
            // per second in FixedUpdate.
            if (CrossPlatformInputManager.GetButtonDown("HorizontalRight") || Input.GetKeyDown(KeyCode.RightArrow))
            {
                moveSpeed = 600f;
            }
            else if (CrossPlatformInputManager.GetButtonUp("HorizontalRight") || Input.GetKeyUp(KeyCode.RightArrow))
            {
                moveSpeed = 450f;
            }

            if (CrossPlatformInputManager.GetButtonDown("HorizontalLeft") || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                moveSpeed = 200f;
            }
            else if (CrossPlatformInputManager.GetButtonUp("HorizontalLeft") || Input.GetKeyUp(KeyCode.LeftArrow))
            {
                moveSpeed = 450f;
            }

            // The jump is detected here because button-down events last one frame and could be
            // missed in FixedUpdate; jumpCheck carries it to the next physics step.
            if (CrossPlatformInputManager.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (grounded == true)
                {

                    jumpCheck = true;
                    AudioManager.instance.PlaySound("HorseJumpSound");
                    anim.SetTrigger("Jump");
                }
            }
            #endregion

        }

        // Dismounting while the horse is alive hands the camera back to the player once.
        if (pl.mounted == false && HorseDead == false && horseCamActive == true)
        {
            Cmff.PlayerCam();
            horseCamActive = false;
        }

        // A respawn also restores the player camera, which covers a death while mounted.
        if (ggm.PlayerIsRespawned == true && horseCamActive == true)
        {
            Cmff.PlayerCam();
            horseCamActive = false;
        }


        // One-shot: clears the trigger flag and records completion so Die runs once.
        if (HorseRagdollInstantiated == true && RagdollDoneInstantaition == false)
        {
            Horseragdoll.Die();
            HorseRagdollInstantiated = false;
            RagdollDoneInstantaition = true;
        }

        // A dead horse with no rider is frozen and silenced, and control is switched off on the
        // player's controller.
        if (pl.mounted == false && HorseDead == true)
        {
            pl.playerControlled = false;
            AudioManager.instance.StopSound("HorseRunSound");
            anim.SetFloat("Forward", 0f);
            myRigidbody.velocity = Vector3.zero;
        }

        // HorseDead is cleared on every frame the player is alive, so it persists only during the
        // player's death. A dead player also resets the speed to cruise, so a held boost or brake
        // does not carry over.
        if (ggm.PlayerIsDead == false)
        {
            HorseDead = false;
        }

        if (ggm.PlayerIsDead == true)
        {
            moveSpeed = 450f;
        }

        // Reaching a HorseStoper halts the horse on every frame, and endPoint then stops
        // OnTriggerEnter2D from raising ActionBCheck again.
        if (StopActionBCheck == true)
        {
            anim.SetFloat("Forward", 0f);
            myRigidbody.velocity = Vector3.zero;
            StopActionBut.SetActive(true);
            AudioManager.instance.StopSound("HorseRunSound");
            ActionBut.SetActive(false);
            endPoint = true;
        }
    }

    private void FixedUpdate()
    {
        // Same check as the riding block in Update, so a stopped or dead horse keeps the velocity
        // the Update branches set.
        if (pl.mounted == true && HorseDead == false && StopActionBCheck == false)
        {
            // The horizontal speed is replaced each step while the vertical velocity is kept;
            // moveSpeed is scaled by the fixed step, e.g. 450 × 0.02 = 9.
            myRigidbody.velocity = new Vector2(moveSpeed * Time.fixedDeltaTime, myRigidbody.velocity.y);

            if (jumpCheck == true)
            {
                // The jump overwrites the vertical velocity once and clears the flag so it is not
                // applied again on the next step.
                myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, jumpForce * Time.fixedDeltaTime);
                jumpCheck = false;
            }
        }
    }


    #region Helper Stuff

    private void BUTonOff()
    {
        PlayerLeftButton.SetActive(false);
        PlayerRightButton.SetActive(false);
    }

    private void ActionButOff()
    {
        ActionBut.SetActive(false);
    }
    #endregion

    #region Audio Stuff and Physics
    public void StopRunSoundWhileRunning()
    {
        AudioManager.instance.StopSound("HorseRunSound");
    }

    /// <summary>
    /// Starts the run sound again; it is the counterpart of StopRunSoundWhileRunning.
    /// </summary>
    public void StopRunSoundWhenJumpOver()
    {
        AudioManager.instance.PlaySound("HorseRunSound");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "HorseStoper")
        {
            StopActionBCheck = true;
        }

        // The action button is offered only while the player is not mounted and the end point has
        // not been reached.
        if (other.tag == "Player" && pl.mounted == false && endPoint == false)
        {
            ActionBCheck = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            ActionBCheck = false;
        }
    }

    /// <summary>
    /// Airborne collider set: the box and capsule are turned off and the circle is turned on.
    /// </summary>
    private void jumpStart()
    {
        BoxCol.enabled = false;
        CapCol.enabled = false;
        CirCol.enabled = true;
    }

    /// <summary>
    /// Restores the ground colliders unless the horse has died, in which case only the circle stays
    /// enabled.
    /// </summary>
    private void jumpEnd()
    {
        if (HorseDead == false)
        {
            CapCol.enabled = true;
            CirCol.enabled = false;
            BoxCol.enabled = true;
        }
    }
    #endregion
}
