/*
 * Teleporter that moves and rotates the player to the paired portal when they press Action inside
 * its trigger. The left and right flags choose which side of the other portal the player lands on,
 * four units along that portal's right axis. Entering shows the action button, and leaving hides
 * it after a short delay.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Portal : MonoBehaviour
{
    [SerializeField]
    private GameObject otherPortal;
    bool inTrigger;
    GameObject player;
    public bool rightInstantiate;
    public bool leftInstantiate;
    public GameObject ActionButton;

    void Start()
    {
        ActionButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (inTrigger)
        {
            if(CrossPlatformInputManager.GetButtonDown("Action"))
			{
                // With only leftInstantiate set, an unrotated other portal at x=10 puts the player
                // at x=14. With only rightInstantiate set, the player lands at x=6.
                if (rightInstantiate == false && leftInstantiate == true)
				{
                    AudioManager.instance.PlaySound("PortalSound");
                    player.transform.rotation = otherPortal.transform.rotation;
                    player.transform.position = otherPortal.transform.position + otherPortal.transform.right * 4;
                }
				if (rightInstantiate == true && leftInstantiate == false)
				{
                    AudioManager.instance.PlaySound("PortalSound");
                    player.transform.rotation = otherPortal.transform.rotation;
                    player.transform.position = otherPortal.transform.position - otherPortal.transform.right * 4;
                }
                // With both flags set only this message runs, and with neither set nothing
                // happens.
                if (rightInstantiate == true && leftInstantiate == true)
				{
                    Debug.Log("only One Bool Should Be Activated To Instantiate Left or Right");
				}
            }
            
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player = other.gameObject;
            inTrigger = true;
          
                ActionButton.SetActive(true); 
            
            
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player = null;
            inTrigger = false;
            // The button is hidden 0.2 seconds after leaving rather than at once.
            Invoke("setActionButtonFalse", 0.2f);
        }
    }

    void setActionButtonFalse()
	{
        ActionButton.SetActive(false);
    }
}
