/*
 * Lets a player mount a horse from one side through a 2D trigger. While the parent
 * HorseControlPlayer is not player-controlled, a player-controlled PlayerController inside the
 * trigger is offered mounting onto the horse, and the horse records whether this trigger is the
 * left side. Leaving the trigger withdraws the offer.
 */
using UnityEngine;

public class MountHorse : MonoBehaviour
{
    
    public bool leftSide;

    private HorseControlPlayer hcp;
    private PlayerController player;

    

    // Start is called before the first frame update
    void Start()
    {
        // GetComponentInParent also searches this object, so the trigger must sit on or under the
        // horse.
        hcp = GetComponentInParent<HorseControlPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        MountStart();

    }

    public void MountStart()
    {
       
        
        
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if(!hcp.playerControlled)
        {
            if(other.GetComponent<PlayerController>())
            {
                player = other.GetComponent<PlayerController>();

                if(player.playerControlled)
                {
                    player.EnableMounting(hcp.transform);
                    if(leftSide)
                    {
                        hcp.riderAtLeftSide = true;
                    }
                    else
                    {
                        hcp.riderAtLeftSide = false;
                    }
                }
            }
        } 
        
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(other.GetComponent<PlayerController>() != null)
        {
            if(player != null)
            {
                // Only the player recorded while inside is released, so another PlayerController
                // leaving does not cancel the offer.
                if(player == other.GetComponent<PlayerController>())
                {
                    player.DisableMounting();
                    player = null;
                }
            }
        }
    }
}
