/*
 * Each frame, casts a ray forward from this object and draws the line renderer out to the hit
 * distance, or to MaxDistance on a miss. Any player whose damage-taker collider the ray touches is
 * killed. Both door unlock scripts are told whether the ray is currently on DoorTrigger.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    public Transform LaserSight;
    public float MaxDistance;
    private LineRenderer lr;
    public PlayerController pl;
    public OnLaserTriggerDoorUnlock DoorUnlock;
    public MovableOnLaserTriggerBouncingDoorUnlock BouncingDoorUnlock;
    public Collider DoorTrigger;

    void Start()// Start is called before the first frame update
    {
        lr = GetComponent<LineRenderer>();
    }

    void Update()// Update is called once per frame
    {
        LaserStart();
    }
    void LaserStart()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position,transform.forward, out hit))
        {
            if (hit.collider)
            {
                lr.SetPosition(1, new Vector3(0, 0, hit.distance));
                // Either tag marks a collider somewhere below a PlayerController, which is found
                // through the parent chain.
                if (hit.collider.tag == "TurretDamagerTaker" || hit.collider.tag == "EyeDamageTaker")
                {
                    pl = hit.collider.gameObject.GetComponentInParent<PlayerController>();
                    pl.DamagePlayer(999999);
                }
            }
            

        }
        else
            lr.SetPosition(1, new Vector3(0, 0, MaxDistance));
        // On a miss, hit stays default and its collider is null, so onDoor is false and both door
        // flags are cleared.
        bool onDoor = hit.collider && hit.collider == DoorTrigger;
        if (DoorUnlock) DoorUnlock.inTriggerDoor = onDoor;
        if (BouncingDoorUnlock) BouncingDoorUnlock.inTriggerDoorr = onDoor;
    }
}
