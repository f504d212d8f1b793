/*
 * From Awake on, stops 2D physics contact between this object's collider and one assigned
 * collider.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour
{
    [SerializeField] private Collider2D other;
    void Awake()
    {
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), other, true);
    }
}
