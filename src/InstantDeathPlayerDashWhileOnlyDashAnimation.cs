/*
 * A solid box that kills the player only if PlayerController.IsDashing is true at the moment of
 * contact. Any player contact turns it into a trigger, dashing or not. It turns solid again
 * whenever GameMaster reports the player respawned, so a walking player passes through only until
 * the next respawn.
 */
using UnityEngine;

public class InstantDeathPlayerDashWhileOnlyDashAnimation : MonoBehaviour
{
    public PlayerController pl;
    [SerializeField] private BoxCollider2D colider;
    [SerializeField] private GameMaster g;

    private void Update()
    {
        if (g.PlayerIsRespawned == true)
        {
            colider.isTrigger = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            pl = other.gameObject.GetComponent<PlayerController>();
            if(pl.IsDashing == true)
            {
                pl.DamagePlayer(999999);
                colider.isTrigger = true;
            }
            else if (pl.IsDashing == false)
            {
                colider.isTrigger = true;
            }
            
        }
    }
}
