/*
 * Public method that plays the menu button sound, callable from UI events.
 */
using UnityEngine;

public class PlayeMenuSong : MonoBehaviour
{

    void OnEnable()
    {
    }

    public void PlayMenuButtonSound()
    {
        AudioManager.instance.PlaySound("MenuButton");
    }
}
