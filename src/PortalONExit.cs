using UnityEngine;

public class PortalONExit : MonoBehaviour
{
    public bool onTrigger;
    [SerializeField] GameObject Portal;
    [SerializeField] GameObject CollidingEffect;

    void Start()
    {
        onTrigger = false;
        
    }

    void Update()
    {
        ElevatorMove();
        
    }

    /// <summary>
    /// Only DoorOpnerBox-tagged colliders count; the sound plays on every entry.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "DoorOpnerBox")
        {
            onTrigger = true;
            
            AudioManager.instance.PlaySound("PressurePadSound");
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "DoorOpnerBox")
        {
            onTrigger = false;
        }
    }
    /// <summary>
    /// Runs every frame: while pressed, the effect shows and the portal appears 1 s later; on
    /// release, both hide at once and the pending appearance is cancelled.
    /// </summary>
    public void ElevatorMove()
    {
        if(onTrigger)
        {
            CollidingEffect.SetActive(true);

            Invoke("PortalOn", 1f);
        }
        else
        {
            CancelInvoke("PortalOn");
            CollidingEffect.SetActive(false);

            this.Portal.SetActive(false);
        }
    }

    void PortalOn()
    {
        this.Portal.SetActive(true);
    }

}
