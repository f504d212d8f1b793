using UnityEngine;

public class PlayCreditMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Stops the level song first so it doesn't overlap the credits.
        AudioManager.instance.StopSound("LevelSong");
        AudioManager.instance.PlaySound("CreditsMusic");
    }

    
}
