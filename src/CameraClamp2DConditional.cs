/*
 * Each LateUpdate puts this object at the target's x and y clamped into the bounds box, keeping
 * its own z; the x bounds are public.
 */
using UnityEngine;

public class CameraClamp2DConditional : MonoBehaviour
{
    [SerializeField] private Transform target;
    private Transform t;
    public float xMin = -1f;
    public float xMax = 1f;
    [SerializeField] private float yMin = -1f;
    [SerializeField] private float yMax = 1f;

    // Use this for initialization
    void Awake()
    {
        t = transform;
    }

    void LateUpdate()
    {
        // With the defaults, a target at x = 3 gives x = 1.
        float x = Mathf.Clamp(target.position.x, xMin, xMax);
        float y = Mathf.Clamp(target.position.y, yMin, yMax);
        t.position = new Vector3(x, y, t.position.z);
    }
}
