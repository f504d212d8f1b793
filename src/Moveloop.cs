/*
 * Moves this object back and forth between its start position and start plus posDiff along a sine
 * of absolute time, and sets the trap-cutter clip's playback speed.
 */
using UnityEngine;


public class Moveloop : MonoBehaviour
{
    private Vector3 pos1;
    private Vector3 pos2;
    public Vector3 posDiff = new Vector3(0f, 0f, 20f);
    public float speed = 1f;
    public Animation anim;

    [SerializeField]
    private float SpinSpeed = 2f;
    void Start()
    {

        anim["Anim_TrapCutter_Play"].speed = SpinSpeed;
        pos1 = transform.position;
        pos2 = transform.position + posDiff;

    }

    void FixedUpdate()
    {
        transform.position = Vector3.Lerp(pos1, pos2, (Mathf.Sin(speed * Time.time) + 1f) / 2f);


    }
}
