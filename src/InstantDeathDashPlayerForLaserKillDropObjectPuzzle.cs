/*
 * Kills a Player-tagged object that physically collides with this box, then turns the box into a
 * trigger so it no longer blocks.
 */
using UnityEngine;

public class InstantDeathDashPlayerForLaserKillDropObjectPuzzle : MonoBehaviour
{
    public PlayerController pl;
    [SerializeField] private BoxCollider2D colider;
    private void OnCollisionEnter2D(Collision2D other)
    {
        
        if (other.gameObject.tag == "Player")
        {
            pl = other.gameObject.GetComponent<PlayerController>();
            pl.DamagePlayer(999999);
            colider.isTrigger = true;
        }
    }
}
