/*
 * Stores the given prefab name in the static LO_LoadingScreen.prefabName for later loads.
 */
using UnityEngine;

public class LO_SelectStyle : MonoBehaviour
{
    public void SetStyle(string prefabToLoad)
    {
        LO_LoadingScreen.prefabName = prefabToLoad;
    }
}
