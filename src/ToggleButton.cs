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
            // Going from 0 to 1 flips once. Holding 1 doesn't flip. Going from 1 to 0 only records
            // the value. An analog change such as 0.3 to 0.6 flips again.
            if (newPressed != pressed)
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
