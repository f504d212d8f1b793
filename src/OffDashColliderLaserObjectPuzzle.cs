/*
 * Permanently disables the assigned box collider the first time an object tagged trig enters this
 * trigger.
 */
using UnityEngine;

public class OffDashColliderLaserObjectPuzzle : MonoBehaviour
{
    [SerializeField] private BoxCollider2D colider;

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "trig")
        {
            colider.enabled = false;
        }

    }

}
