/*
 * Swaps LevelSong for BossLevelSong the first time the player enters. playBossSong then blocks any
 * repeat.
 */
using UnityEngine;

public class OnTriggerPlayBossLevelSong : MonoBehaviour
{

    public bool playBossSong;

    void Start()
    {
        playBossSong = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && playBossSong == false)
        {
            AudioManager.instance.StopSound("LevelSong");

            AudioManager.instance.PlaySound("BossLevelSong");

            playBossSong = true;
        }




    }
}
