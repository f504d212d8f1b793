/*
 * Reacts to what enters the fan's trigger. A BlockItem sets Blocked only while timeSlow is true.
 * Otherwise a BlockItem or the Player only logs a message.
 */
using UnityEngine;

public class FanColliderCheck : MonoBehaviour
{
    public bool Blocked;
    public bool timeSlow;
    void Start()
    {
        
    }
    void Update()
    {
        
    }   

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "BlockItem" && timeSlow)
        {
            Blocked = true;
        }
        if (other.tag == "BlockItem" && !timeSlow)
        {
            Debug.Log("Box Destroyed");
        }
        if (other.tag == "Player" && !timeSlow)
        {
            Debug.Log("Player Destroyed");
        }        
    }
}
