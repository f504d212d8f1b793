/*
 * Plays DoorLightOnSound every time this object is enabled, including its first activation.
 */
using UnityEngine;

public class PlayLaserTouchedSound : MonoBehaviour
{


    private void OnEnable()
    {
        AudioManager.instance.PlaySound("DoorLightOnSound");
    }
}
