/*
 * Holds one private method that asks the shared AudioManager instance to play "LeverSound".
 */
using UnityEngine;

public class LeverSound : MonoBehaviour
{
    private void leverSound()
    {
        AudioManager.instance.PlaySound("LeverSound");
    }
}
