using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Shoot : MonoBehaviour
{
    public float minClamp;
    float zRotation;
    public float rotateSpeed = 20f;
    public float maxClamp = 90f;
    public Transform firePoint;
    public GameObject projectile;
    public float fireRate = .5f;
    private float nextFire;
    public bool CanOperate;//player with hand have variation to shoot
    public bool inTrigger;
    float pressed; //if player presses up
    public bool canActivate;//know if to enable to rotate or not
    public PlayerController playerScript;
    private float nextTimeToSearch;
    public GameObject ActionButton;
    Outline OutlineScript1;//outline for the arrow shooter
    public GameObject ShootBase;
    Outline OutlineScript2;//outline for the arrow base
    bool neverActivated;//make the outline off at start

    private void Awake()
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
        // The outlines show for 0.1 s at start, then turn off.
        Invoke("Off", .1f);
    }
    void Off()
    {
        OutlineScript1.enabled = false;
        OutlineScript2.enabled = false;
    }

        // Update is called once per frame
        void Update()
    {

        // neverActivated turns false after the first activation. From then on the outlines go off whenever
        // aiming is off.
        if (neverActivated == false && canActivate == false)//turn off outline after it has been activated
        {
            OutlineScript1.enabled = false;
            OutlineScript2.enabled = false;
        }//outline when is enebled to rotate false
        if (playerScript == null)//if player script is not asigned
        {
            FindPlayer();
        }
        if(inTrigger && playerScript.facingRightt)
        {
            // The action button shows only inside the zone with the player facing right.
            ActionButton.SetActive(true);
        }
        else
        {
            ActionButton.SetActive(false);
        }
        //if we are in the trigger zone and the player is grounded
        if(inTrigger && playerScript.isGrounded)
        {
            //if the player is not using the sword
            if (!playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Attack")
                )//  if player is not attacking
                {
                //if the player idle and facing right
                if (playerScript.anim.GetCurrentAnimatorStateInfo(0).IsTag("Idle")
                    && playerScript.facingRightt)
                {
                    float v = CrossPlatformInputManager.GetAxis("Vertical");
                    // Acts only when the vertical axis leaves or returns to 0. Holding up toggles
                    // once, and letting go to 0 resets pressed.
                    if ((v != 0) != (pressed != 0))

                    {
                        pressed = v;
                        if (v != 0)//if the player has presed up
                        {
                            // Each toggle switches aim mode and hands control from the player to
                            // the shooter, or back.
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
        
        if (canActivate == true)
        {
            OutlineScript1.enabled = true;
            OutlineScript2.enabled = true;
            neverActivated = false;
            // The player is held still and in the zero-speed animation while aiming.
            playerScript.myRB.velocity = Vector2.zero;
            playerScript.anim.SetFloat("speed", 0);
            // Horizontal input is subtracted, so pushing right lowers zRotation. The angle stays
            // within minClamp and maxClamp.
            zRotation = Mathf.Clamp(zRotation - CrossPlatformInputManager.GetAxis("Horizontal") * rotateSpeed * Time.deltaTime, minClamp, maxClamp);
            transform.eulerAngles = new Vector3(0, 0, zRotation);
            // At most one shot per fireRate seconds, which is two per second at 0.5.
            if (CrossPlatformInputManager.GetButtonDown("Attack") && Time.time > nextFire)
            {
                nextFire = Time.time + fireRate;
                Instantiate(projectile, firePoint.position, firePoint.rotation);
                AudioManager.instance.PlaySound("ArrowShoot");
            }
        }
    }
    void FindPlayer()
    {
        // The tag search runs at most once every 0.5 s.
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
                playerScript = searchResult.GetComponent<PlayerController>();
            nextTimeToSearch = Time.time + 0.5f;
        }
    }

    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;

        }
    }
}
