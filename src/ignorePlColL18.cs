/*
 * While a Player-tagged collider stays in the 2D trigger, turns off physics contact between it and
 * this object's collider.
 */
using UnityEngine;

public class ignorePlColL18 : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(), collision, true);
        }  
    }
}
