/*
 * While an object tagged WaterBoxTrig sits on this pad, the Elevator is enabled after 1.5 s, the
 * waterfall after 2 s, and both doors slide toward their open targets from 6 s on. When the object
 * leaves, pending steps are cancelled, the Elevator is disabled and both doors slide back closed.
 */
using UnityEngine.UI;
using UnityEngine;

public class trigger2SlideDoors : MonoBehaviour
{
    public bool inWBTrigger;
    public GameObject SlideDoor;
    public Transform targetOpen;
    public Transform targetClose;
    public GameObject SlideDoor2;
    public Transform targetOpen2;
    public Transform targetClose2;
    public float speed;
    public ParticleSystem waterF1;
    public Elevator Elv;
    bool soundPlayed;
    void Start()
    {
        inWBTrigger = false;
        waterF1.enableEmission = false;
        Elv.enabled = false;

    }

    void Update()
    {
        if (inWBTrigger == true)
        {
            // All three calls are queued every frame the pad is held, so past each delay they run
            // once per frame, moving the doors one step per frame.
            Invoke("ActiveWatfal", 2f);
            Invoke("StartElevator", 1.5f);
            Invoke("SlideDorMove", 6f);
        }
        else
        {
            // This cancels every pending Invoke on this component, including the elevator start.
            CancelInvoke();
            Elv.enabled = false;
            float step = speed * Time.deltaTime;
            SlideDoor.transform.position = Vector3.MoveTowards(SlideDoor.transform.position, targetClose.position, step);
            SlideDoor2.transform.position = Vector3.MoveTowards(SlideDoor2.transform.position, targetClose2.position, step);
        }

    }
    void StartElevator()
    {
        Elv.enabled = true;
    }
    void ActiveWatfal()
    {
        
        waterF1.enableEmission = true;
    }
    void SlideDorMove()
    {
        // The move sound plays only on the first door step, because soundPlayed is never cleared in
        // this script.
        if (!soundPlayed)
        {
            AudioManager.instance.PlaySound("SmallPlatformMoveQuick");
            soundPlayed = true;
        }
        float step = speed * Time.deltaTime;
        SlideDoor.transform.position = Vector3.MoveTowards(SlideDoor.transform.position, targetOpen.position, step);
        SlideDoor2.transform.position = Vector3.MoveTowards(SlideDoor2.transform.position, targetOpen2.position, step);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "WaterBoxTrig")
        {
            inWBTrigger = true;
            AudioManager.instance.PlaySound("PressurePadSound");
            // The box is parented to the pad so it moves with it.
            other.transform.parent = transform;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "WaterBoxTrig")
        {
            inWBTrigger = false;
        }
    }
}
