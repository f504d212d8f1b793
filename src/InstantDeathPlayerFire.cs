/*
 * Kills a Player-tagged object that physically hits this capsule, then makes the capsule a trigger
 * so it stops blocking. The capsule becomes solid again in frames where GameMaster reports
 * PlayerIsRespawned.
 */
using UnityEngine;

public class InstantDeathPlayerFire : MonoBehaviour
{
    public PlayerController pl;
    [SerializeField] private CapsuleCollider2D colider;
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
            pl.DamagePlayer(999999);
            colider.isTrigger = true;
        }
    }
}
