/*
 * From Awake on, stops 2D physics contact between this object's collider and one assigned capsule
 * collider.
 */
using UnityEngine;

public class IgnoreCapsuleColliderCollision : MonoBehaviour
{
    [SerializeField] private CapsuleCollider2D other;
    void Awake()
    {
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), other, true);
    }
}
