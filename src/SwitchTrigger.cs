/*
 * Moves this object a step toward target when a Player-tagged collider enters its 2D trigger, and
 * a step toward target2 when it leaves. It also records whether the player is inside.
 */
using UnityEngine;

public class SwitchTrigger : MonoBehaviour
{
    public bool inTrigger;
    public bool IsPressed;
    
    public Transform target;
    public float speed;

    public Transform target2;
    public float speed2;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (inTrigger == true && inTrigger == false)
        {
            IsPressed = false;
        }
    }

    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = true;
            
            // The move happens once per enter event, not each frame, so it covers at most speed
            // times one frame's deltaTime. With speed 10 at 60 fps that is about 0.17 units, and
            // MoveTowards never passes the target.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            inTrigger = false;
            
            float step = speed2 * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target2.position, step);
        }
    }
}
