using UnityEngine;

/// <summary>
/// Flips canActivate on each change of the Vertical axis to a non-zero value while the player is
/// inside.
/// </summary>
public class ToggleButton : MonoBehaviour
{
    private float pressed;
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
        
        if (inTrigger == true)
        {
            
            float newPressed = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
            // Going from 0 to any value flips once. Holding it, or a ramp such as 0.3 to 0.6,
            // doesn't flip. Going back to 0 only records the value.
            if ((newPressed != 0) != (pressed != 0))
            {
                pressed = newPressed;
                if (newPressed != 0)
                {
                    canActivate = !canActivate;
                    
                }
            }
        }
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
            ActionButton.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
            ActionButton.SetActive(false);
        }
    }
}
