/*
 * Opens the game's Android store listing through a market URI when the rating button calls
 * RatingButton.
 */
using UnityEngine;

public class RatingManager : MonoBehaviour
{
    private string ANDROID_RATE_URL = "market://details?id=com.PrileRix.BarbarianWar";
    
    public void RatingButton()
    {
        Application.OpenURL(ANDROID_RATE_URL);
    }
}
