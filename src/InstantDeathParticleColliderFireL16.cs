/*
 * Lets this object's particles kill a Player-tagged object they hit, except while the linked
 * CheckIfPlayerProtecedFromFireL16 reports the player protected.
 */
using UnityEngine;

public class InstantDeathParticleColliderFireL16 : MonoBehaviour
{
    public PlayerController pl;
    [SerializeField] private CheckIfPlayerProtecedFromFireL16 ProtScript;
    private void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Player" && ProtScript.plProtected == false)
        {
            pl = other.GetComponent<PlayerController>();
            pl.DamagePlayer(999999);
        }
    }
}
