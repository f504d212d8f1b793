/*
 * Stores the PlayerController of each collider tagged "Player" that enters this trigger, keeping
 * only the latest one.
 */
using UnityEngine;

public class GetPlayerForHorseDeath : MonoBehaviour
{
    public PlayerController pl;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            pl = other.GetComponent<PlayerController>();
        }
    }

}
