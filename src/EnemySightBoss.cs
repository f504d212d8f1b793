/*
 * Sets the boss's Target to a Player-tagged collider each frame it stays in this sight trigger and
 * clears it on exit.
 */
using UnityEngine;

public class EnemySightBoss : MonoBehaviour
{
    [SerializeField] private EnemyBoss enemy;

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            enemy.Target = other.gameObject;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            enemy.Target = null;          
        }
    }
}
