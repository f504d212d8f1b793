/*
 * Stops the fire particles at startup and starts them on touching a Fire-tagged trigger.
 */
using UnityEngine;

public class PlayerOnFire : MonoBehaviour
{
   public ParticleSystem OnFire;
    void Start()
    {
        OnFire.Stop();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Fire")
        {
            OnFire.Play();
        }
    }
}
