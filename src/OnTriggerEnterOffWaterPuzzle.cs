/*
 * Disables the assigned lift component while the player stays in this trigger. Nothing here turns
 * it back on.
 */
using UnityEngine;

public class OnTriggerEnterOffWaterPuzzle : MonoBehaviour
{
    public GoUpWith2ButtonGoingUpObject Shp;

    private void OnTriggerStay2D(Collider2D other)
    {
       if (other.tag == "Player"  )
        {
            Shp.enabled = false;
        }


    }
}
