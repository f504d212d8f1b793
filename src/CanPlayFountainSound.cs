using UnityEngine;

public class CanPlayFountainSound : MonoBehaviour
{
    public bool active;

    /// <summary>
    /// Plays the fountain once; OnTriggerEnterResetBollForWaterfallPuzzle clears active again.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !active)
        {
            AudioManager.instance.PlaySound("Fountain");
            active = true;
        }
    }
}
