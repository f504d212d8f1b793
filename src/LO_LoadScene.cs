/*
 * Hands a scene name to LO_LoadingScreen.LoadScene to load that scene.
 */
using UnityEngine;

public class LO_LoadScene : MonoBehaviour
{
    public void ChangeToScene(string sceneName)
    {
        LO_LoadingScreen.LoadScene(sceneName);
    }
}
