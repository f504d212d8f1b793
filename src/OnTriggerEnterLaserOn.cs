/*
 * Keeps a laser, its line renderer and a linked object switched off until the player enters this
 * trigger, then switches them all on together.
 */
using UnityEngine;

public class OnTriggerEnterLaserOn : MonoBehaviour
{
    public Laser laser;
    public LineRenderer Linerenderer;
    public GameObject DeathLaserFix;
    public OnTriggerEnterLaserOn TriggerScript;
    [SerializeField] private BoxCollider2D colider;



    // Start is called before the first frame update
    void Start()
    {
        laser.enabled = false;
        Linerenderer.enabled = false;
        TriggerScript.enabled = true;
        DeathLaserFix.SetActive(false);
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            
            laser.enabled = true;
            // From here on the assigned collider stops being a trigger and acts as a solid body.
            colider.isTrigger = false;
            Linerenderer.enabled = true;
            DeathLaserFix.SetActive(true);
            // Disables the referenced trigger script once activation has happened.
            TriggerScript.enabled = false;
        }
        
    }



   
}
