/*
 * Each LateUpdate moves this object to the target's position clamped into an inspector-set box,
 * keeping its own z.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class ClampCam2D : MonoBehaviour
{

    [SerializeField] private Transform target;
    private Transform t;
    [SerializeField] private float xMin = -1f;
    [SerializeField] private float xMax = 1f;
    [SerializeField] private float yMin = -1f;
    [SerializeField] private float yMax = 1f;

    // Use this for initialization
    void Awake()
    {
        t = transform;        
    }

    void LateUpdate()
    {
        // With the defaults, a target at (3, -0.5) puts this object at (1, -0.5).
        float x = Mathf.Clamp(target.position.x, xMin, xMax);
        float y = Mathf.Clamp(target.position.y, yMin, yMax);
        t.position = new Vector3(x,y,t.position.z);
    }
}
