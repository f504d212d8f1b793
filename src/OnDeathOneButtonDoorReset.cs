/*
 * While the linked OneButtonDoor reports DoorClosed, the door eases toward PointDown each frame.
 * When a "Player"-tagged collider enters this trigger, the button's "active" animator flag and its
 * inTrigger flag are cleared.
 */
using UnityEngine;

public class OnDeathOneButtonDoorReset : MonoBehaviour
{
    public OneButtonDoor ButonDor;
    public Transform PointDown;
    public GameObject door;
    public float speed = 0.5f;

    // Update is called once per frame
    void Update()
    {
        if (ButonDor.DoorClosed)
        {
            // Each frame covers a fraction of the remaining distance, so the door slows near
            // PointDown; at speed 0.5 and 60 fps that is about 0.8% per frame.
            door.transform.position = Vector3.Lerp(door.transform.position, PointDown.position, Time.deltaTime * speed);
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            
            ButonDor.anim.SetBool("active", false);
            ButonDor.inTrigger = false;

        }
    }

}
