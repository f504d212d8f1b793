/*
 * Lets the player switch on a waterfall. While a Player-tagged 2D collider is inside this trigger
 * and the press has not happened, the action button shows. Pressing Action there sets the
 * animator's active flag and starts the waterfall particles. IsButtonPressed then stays true, as
 * nothing in this class clears it, and MainSwitchAppear waits for two of these to be pressed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Button_LeftWaterFall : MonoBehaviour
{
    public Animator anim;

    public bool inWTrigger;
    public bool IsButtonPressed;
    [SerializeField] private ParticleSystem waterFall;
    public GameObject ActionButton;
    void Start()
    {
        ActionButton.SetActive(false);
        waterFall.enableEmission = false;
        anim = GetComponent<Animator>();
        anim.SetBool("active", false);
    }

    void Update()
    {
        if (inWTrigger && !IsButtonPressed)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            // Queued every frame while the player is outside or after the press, so the button
            // hides 0.2 s after either happens.
            Invoke("buttonOf", 0.2f);
        }
        if (inWTrigger && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            IsButtonPressed = true;
            anim.SetBool("active", true);
            waterFall.enableEmission = true;
        }

       
    }
    private void buttonOf()
    {
        ActionButton.SetActive(false);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            inWTrigger = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            inWTrigger = false;
        }
    }
}
