/*
 * Checkpoint that becomes the GameMaster's current checkpoint when the player touches it, and
 * lights its fire child only while it is current. Every checkpoint compares itself with the shared
 * currentCheckpoint each frame, so touching a new one puts out the old one's fire.
 */
using UnityEngine;

public class MyCheckPoint : MonoBehaviour
{
    public GameMaster Gm;
    public GameObject Fire;
    AudioManager audioManager;
    void Start()
    {
        Gm = FindObjectOfType<GameMaster>();
        // The fire is taken to be the second child, at index 1.
        Fire = transform.GetChild(1).gameObject;
        Fire.SetActive(false);
        audioManager = AudioManager.instance;
    }
    private void Update()
    {

        if (Gm.currentCheckpoint == transform)
        {
            Fire.SetActive(true);
        }
        else
        {
            Fire.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // The sound plays only when the checkpoint changes, not when the player re-enters the
            // active one.
            if (Gm.currentCheckpoint != transform)
            {
                audioManager.PlaySound("CheckPointFireSound");
            }
            Gm.currentCheckpoint = transform;

            if (Fire == null)
            {
                Debug.LogError("No Fire Refrenced to the GameObject");
            }


        }


    }
}
