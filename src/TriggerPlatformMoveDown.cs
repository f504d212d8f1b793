/*
 * Lowers an elevator while an object tagged WaterBoxTrig2 sits in this trigger. The waterfall
 * particles start after 2 s and the elevator descends toward targetDown from 6 s on; an empty pad
 * raises it toward targetUp.
 */
using UnityEngine.UI;
using UnityEngine;

public class TriggerPlatformMoveDown : MonoBehaviour
{
    public bool inElvWBTrigger;
    public GameObject Elevator;
    public Transform targetUp;
    public Transform targetDown;
    public float speed;
    public ParticleSystem waterF1;
    void Start()
    {
        inElvWBTrigger = false;
        waterF1.enableEmission = false;
    }

    void Update()
    {
        if (inElvWBTrigger == true)
        {
            // These are queued every frame the pad is held, so past the delays the elevator moves
            // one step per frame.
            Invoke("ActiveWaatfal", 2f);
            Invoke("ElvMoveDown", 6f);
        }
        else
        {
            // Dropping all pending calls keeps a box lifted early from starting the descent later.
            CancelInvoke();
            float step = speed * Time.deltaTime;
            Elevator.transform.position = Vector3.MoveTowards(Elevator.transform.position, targetUp.position, step);
        }

    }
    void ActiveWaatfal()
    {
        waterF1.enableEmission = true;
    }
    void ElvMoveDown()
    {
        float step = speed * Time.deltaTime;
        Elevator.transform.position = Vector3.MoveTowards(Elevator.transform.position, targetDown.position, step);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "WaterBoxTrig2")
        {
            inElvWBTrigger = true;
            AudioManager.instance.PlaySound("PressurePadSound");
            other.transform.parent = transform;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "WaterBoxTrig2")
        {
            inElvWBTrigger = false;
        }
    }
}
