using UnityEngine;

/// <summary>
/// Swings back and forth about z, up to limit degrees each side. _speed is the rate the phase
/// advances, so lowering it slows the swing from where the blade is, without a jump.
/// </summary>
public class PendulumBlade : MonoBehaviour
{
    public float _speed = 1.5f;
    [SerializeField] float limit = 75f;
    private float phase;

    void Update()
    {
        phase += _speed * Time.deltaTime;
        transform.localRotation = Quaternion.Euler(0f, 0f, limit * Mathf.Sin(phase));
    }
}
