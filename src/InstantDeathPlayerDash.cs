/*
 * Kills a Player-tagged object on physical contact and then turns this box into a trigger so it
 * stops blocking. It becomes solid again in any frame where GameMaster reports the player
 * respawned.
 */
using UnityEngine;

public class InstantDeathPlayerDash : MonoBehaviour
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
        if(other.gameObject.tag == "Player")
        {
            pl = other.gameObject.GetComponent<PlayerController>();
            pl.DamagePlayer(999999);
            colider.isTrigger = true;
        }
    }
}
