/*
 * Drops the platform once a Player-tagged collider enters its trigger: Fall waits fallDelay
 * seconds, makes the Rigidbody2D dynamic, and destroys the object 2.4 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    Rigidbody2D rb2d;
    public float fallDelay;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            StartCoroutine(Fall());
        }
    }
    IEnumerator Fall()
    {
        yield return new WaitForSeconds(fallDelay);
        // Turning off isKinematic lets gravity pull the platform down.
        rb2d.isKinematic = false;
        yield return 0;
        yield return new WaitForSeconds(2.4f);
        Destroy(gameObject);
    }

}
