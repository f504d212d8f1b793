/*
 * Opens whatever URL string it is given through Application.OpenURL.
 */
using UnityEngine;

public class LO_LaunchURL : MonoBehaviour
{
    public void urlLinkOrWeb(string URL)
    {
        Application.OpenURL(URL);
    }
}
