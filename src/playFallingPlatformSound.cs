/*
 * Plays the FallingPlatform sound whenever the player enters this trigger. Each new entry plays it
 * again.
 */
using UnityEngine;

public class playFallingPlatformSound : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            AudioManager.instance.PlaySound("FallingPlatform");
        }
    }

}
