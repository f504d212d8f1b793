/*
 * Opens a door fully once a collider tagged "ArrowTrigger" enters. From then on, each frame sets
 * the trigger animator active and switches the door animator from HalfOpen to FullOpen. The door
 * sound is scheduled one second later just once, guarded by soundPlayed.
 */
using UnityEngine;

public class FullOpenDoorWithCrossBow : MonoBehaviour
{
    [SerializeField] private Animator anim;
    [SerializeField] private Animator animDoor;

    public bool canStart;

    private bool soundPlayed;

    void Start()
    {
        canStart = false;
    }

    void Update()
    {
        if (canStart == true)
        {
            anim.SetBool("active", true);
            animDoor.SetBool("HalfOpen", false);
            animDoor.SetBool("FullOpen", true);
            if (soundPlayed == false)
            {
                Invoke("L", 1f);
                soundPlayed = true;
            }
        }
    }

    void L()
    {
        AudioManager.instance.PlaySound("DoorOpeningSound");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "ArrowTrigger")
        {
            canStart = true;
        }
    }
}
