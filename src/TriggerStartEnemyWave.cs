using UnityEngine;

/// <summary>
/// Starts an enemy wave when the player touches its solid collider. GameMaster re-arms it on a
/// death: enabled again, Instantiate cleared and colider solid again.
/// </summary>
public class TriggerStartEnemyWave : MonoBehaviour
{
    public bool Instantiate;
    public BoxCollider2D colider;
    // waveObjects[i] (spawners tagged WaveSpawner, restrictions tagged Restriction) appears at spawnPoints[i].
    [SerializeField]
    private GameObject[] waveObjects;
    [SerializeField]
    private Transform[] spawnPoints;

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Contacts still arrive while this is disabled, so a started wave waits here for the re-arm.
        if (enabled && other.gameObject.tag == "Player")
        {
            for (int i = 0; i < waveObjects.Length; i++)
            {
                Instantiate(waveObjects[i], spawnPoints[i].position, spawnPoints[i].rotation);
            }
            Instantiate = true;
            colider.isTrigger = true;//let the player pass
            enabled = false;
        }
    }
}
