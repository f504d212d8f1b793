/*
 * Destroys this GameObject as soon as an Acid-tagged collider enters its trigger.
 */
using UnityEngine;

public class OnTriggerDestroyItself : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Acid")
        {
            Destroy(this.gameObject);
        }


    }
}
