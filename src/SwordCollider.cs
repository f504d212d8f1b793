/*
 * Turns off this object's own 2D collider as soon as a collider tagged targetTag or targetTag1
 * enters it.
 */
using UnityEngine;

public class SwordCollider : MonoBehaviour
{
    [SerializeField]
    private string targetTag;
    [SerializeField]
    private string targetTag1;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == targetTag || other.tag == targetTag1)
        {
            GetComponent<Collider2D>().enabled = false;

        }
    }
}
