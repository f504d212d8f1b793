/*
 * Lets the player aim a plate. While the linked OnTriggerEnterMakeLaserBoolActive reports the
 * player inside, a Vertical press toggles canActivate and takes movement control from the player
 * or gives it back. While canActivate is on, RotateAndFire holds the player still each frame and
 * turns the plate about z with the Horizontal axis, between minClamp and maxClamp. Outlines on
 * this object and ShootBase show for 0.1 s at start and stay on while aiming. After the first use,
 * they turn off whenever control ends.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class LaserBouncePlate : MonoBehaviour
{
    public float rotateSpeed = 20.0f;
    public float maxClamp = 90.0f;
    public float minClamp;
    /// <summary>
    /// Starting angle in degrees; if it lies outside minClamp..maxClamp, the first aiming frame
    /// jumps to the nearer limit, for example 0 with the default minClamp.
    /// </summary>
    private float zRotation = -18.617f;
    public bool CanOperate;
    /// <summary>
    /// Vertical value stored at the last press or release edge; comparing its zero-ness with the
    /// current input lets a held key toggle only once.
    /// </summary>
    private float pressed;
    public bool canActivate;
    public PlayerController playerScript;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    private Outline OutlineScript1;
    public GameObject ShootBase;
    private Outline OutlineScript2;
    private bool neverActivated;
    public OnTriggerEnterMakeLaserBoolActive TriggerObject;
    void Awake()
    {
        OutlineScript1 = GetComponent<Outline>();
        OutlineScript2 = ShootBase.GetComponent<Outline>();
    }
    // Start is called before the first frame update
    void Start()
    {
        CanOperate = false;
        ActionButton.SetActive(false);
        OutlineScript1.enabled = true;
        OutlineScript2.enabled = true;
        neverActivated = true;
        Invoke("Off", 0.1f);
    }
    private void Off()
    {
        OutlineScript1.enabled = false; OutlineScript2.enabled = false;
    }
          

    // Update is called once per frame
    void Update()
    {
        // neverActivated stays false once the plate has been used, so from then on the outlines hide whenever
        // control is released.
        if(neverActivated == false)
        {
            if (canActivate == false)
            {
                OutlineScript1.enabled = false;
                OutlineScript2.enabled = false;

            }
        }
        
        // FindPlayer searches by tag at most every 0.5 s, and until a player is found no toggle
        // can happen.
        if (playerScript == null)
        {
            FindPlayer();
        }
        if (TriggerObject.inTrigger == true)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Queued every frame the player is outside, so the button hides 0.2 s after leaving.
            Invoke("ActionButonOff", 0.2f);
        }
        if (TriggerObject.inTrigger == true && playerScript != null)
        {
            // Toggling requires the player to be found, grounded, idle and not attacking.
            if (playerScript.isGrounded == true)
            {
                if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack") == false)
                {
                    if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle"))
                    {
                        float input = CrossPlatformInputManager.GetAxis("Vertical");
                        if ((input != 0) != (pressed != 0))
                        {
                            pressed = input;
                            if (input != 0)
                            {
                                canActivate = !canActivate;
                                AudioManager.instance.PlaySound("InteractArrowShooter");
                                // canActivate and playerControlled flip together, so the player
                                // stands still while aiming and the next press returns control.
                                playerScript.playerControlled = !playerScript.playerControlled;
                            }


                        }
                    }
                }
            }
        }
        RotateAndFire();
    }
    private void RotateAndFire()
    {
        if (canActivate == true)
        {
            OutlineScript1.enabled = true;
            OutlineScript2.enabled = true;
            neverActivated = false;
            playerScript.myRB.velocity = Vector2.zero;
            playerScript.anim.SetFloat("speed", 0);
            // Example: Horizontal 1, rotateSpeed 20, a 0.05 s frame: zRotation drops by 1 degree,
            // turning the plate clockwise.
            zRotation -= CrossPlatformInputManager.GetAxis("Horizontal") * rotateSpeed * Time.deltaTime;
            zRotation = Mathf.Clamp(zRotation, minClamp, maxClamp);
            // Writes the whole euler set, so any x or y tilt on the plate is reset to 0.
            transform.eulerAngles = new Vector3(0f, 0f, zRotation);
        }
    }
    private void FindPlayer()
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
    private void ActionButonOff()
    {
        ActionButton.SetActive(false);
    }
}
