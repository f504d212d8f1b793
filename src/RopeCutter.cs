/*
 * Destroys any rope link it touches, playing the rope-cut sound each time.
 */
using UnityEngine;

public class RopeCutter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D cut)
    {
        if (cut.tag == "Link")
        {
            AudioManager.instance.PlaySound("RopeCut");
            Destroy(cut.gameObject);

        }
    }
}
