/*
 * Sets plProtected while a Player-tagged collider stays in this trigger and clears it when that
 * collider leaves.
 */
using UnityEngine;

public class CheckIfPlayerProtecedFromFireL16 : MonoBehaviour
{
    public bool plProtected;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            plProtected = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            plProtected = false;
        }
    }
}
