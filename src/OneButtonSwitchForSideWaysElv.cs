/*
 * Turns a switch on once a player inside its trigger presses Action. The action button shows while
 * the player is inside and the switch is still off; otherwise it is hidden 0.2 s later through
 * buttonOf.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class OneButtonSwitchForSideWaysElv : MonoBehaviour
{

    public bool canActivate;
    public bool inTrigger;


    public GameObject ActionButton;

    // Start is called before the first frame update
    void Start()
    {
        ActionButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
     
        if (inTrigger && !canActivate)
        {
            ActionButton.SetActive(true);
        }
        else
        {
            Invoke("buttonOf", 0.2f);
        }


        // canActivate is only ever set here and never cleared, so the switch stays on.
        if(inTrigger && CrossPlatformInputManager.GetButtonDown("Action"))
        {
            canActivate = true;
        }
    }

    void buttonOf()
    {
        ActionButton.SetActive(false);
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
