/*
 * Pressure plate that slides a door toward the up target while a DoorOpnerBox-tagged object is in
 * its trigger, and back toward the down target otherwise. The door moves every frame at speed
 * units per second.
 */
using UnityEngine;

public class PressureButton : MonoBehaviour
{
    public bool onTrigger;
    public Transform targetup;
    public Transform targetdown;
    [SerializeField]
    private Transform Door;
    public float speed;

    void Start()
    {
        onTrigger = false;
    }

    void Update()
    {
        ElevatorMove();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "DoorOpnerBox")
        {
            onTrigger = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "DoorOpnerBox")
        {
            onTrigger = false;
        }
    }

    public void ElevatorMove()
    {
        if (onTrigger)
        {
            // MoveTowards never overshoots: with speed 2 at 60 fps the step is about 0.033, and
            // the door stops exactly on the target.
            float step = speed * Time.deltaTime;
            Door.transform.position = Vector3.MoveTowards(Door.transform.position, targetup.position, step);

        }
        else
        {
            float step = speed * Time.deltaTime;
            Door.transform.position = Vector3.MoveTowards(Door.transform.position, targetdown.position, step);
        }
    }
}
