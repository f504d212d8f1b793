/*
 * Deals lethal damage to any Player-tagged object hit by this object's particles.
 */
using UnityEngine;

public class InstantDeathParticleCollider : MonoBehaviour
{
    public PlayerController pl;
    private void OnParticleCollision(GameObject other)
    {
        if(other.tag == "Player")
        {
            pl = other.GetComponent<PlayerController>();
            pl.DamagePlayer(999999);
        }
    }
}
