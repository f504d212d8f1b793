using UnityEngine;

public class flameThrow : MonoBehaviour
{
    public ParticleSystem flameThrower;
    public Collider2D m_Collider;

    // Start is called before the first frame update
    void Start()
    {
        flameThrower.emissionRate = 0;
        m_Collider.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Holding the left button emits 40 particles per second and enables the collider;
        // releasing stops both.
        if (Input.GetMouseButton(0))
        {
            flameThrower.emissionRate = 40;
            m_Collider.enabled = true;
        }
        else
        {
            flameThrower.emissionRate = 0;
            m_Collider.enabled = false;
        }
    }
}
