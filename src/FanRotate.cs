/*
 * Spins the fan about its local z axis every frame unless Blocked is set. Trigger contacts decide
 * blocking: a BlockItem stops the fan only while timeSlow is set, and the other BlockItem or
 * Player contacts are only logged.
 */
using UnityEngine;

public class FanRotate : MonoBehaviour {

    public GameObject fanWing;
    FanColliderCheck reffScriptt;
    public bool Blocked;
    public bool timeSlow;

    public float speed = 10f;

    // Use this for initialization
    void Start() {
    
    }

    // Update is called once per frame
    void Update() {
        if(!Blocked)
        {
            // Scaling by Time.deltaTime makes speed a rate in degrees per second. At speed 10 and
            // 60 fps, each frame turns about 0.167 degrees.
            transform.Rotate(new Vector3(0f, 0f, Time.deltaTime * speed));
        }

        if(!timeSlow && Blocked)
        {
            Debug.Log("Box Destroyed");
        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "BlockItem" && timeSlow)
        {
            Blocked = true;
        }
        if (other.tag == "BlockItem" && !timeSlow)
        {
            Debug.Log("Box Destroyed Because of Speed");
        }
        if (other.tag == "Player" && !timeSlow)
        {
            Debug.Log("Player Destroyed");
        }
    }
}
