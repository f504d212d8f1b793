/*
 * Once the linked WaterFallPressureTrigger sets rotate, tilts this platform about its Z axis by
 * lowering angle toward zero.
 */
using UnityEngine;

public class RotatePlatform : MonoBehaviour
{
    public WaterFallPressureTrigger Rot;
    private float min = 0;
    private float max = 360;
    public float angle;
    public float speed;
    bool PLaySOu;
    public bool moving = false;
    void Start()
    {

    }

    void Update()
    {
        if (Rot.rotate)
        {
            // This is queued every frame while rotate holds, so from 3 s on each call lowers angle
            // by one step, clamped to 0..360.
            Invoke("StartRotation", 3f);    
        }
    }
    void StartRotation()
    {
        angle -= speed * Time.deltaTime;
        angle = Mathf.Clamp(angle, min, max);
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, angle);
        moving = true;
    }
}
