using UnityEngine;

public class FullOpenDoorWithCrossBow : MonoBehaviour
{
    [SerializeField] private Animator anim;
    [SerializeField] private Animator animDoor;

    public bool canStart;

    private bool PLaySOd;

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
            if (PLaySOd == false)
            {
                Invoke("L", 1f);
                PLaySOd = true;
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
