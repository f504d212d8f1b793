/*
 * Spawns the supportive character that matches the saved choice at SpawnPoint once FBossDead is
 * set elsewhere, then enables ScptFiDoorSuccess. Update checks the flag every frame, and
 * instantiated keeps the spawn to a single run.
 */
using UnityEngine;

public class SupportiveCharacterLoad : MonoBehaviour
{
    int savedChar;
    [SerializeField] Transform SpawnPoint;
    [SerializeField] GameObject PrincessPrefab;
    [SerializeField] GameObject PrincePrefab;
    [SerializeField] GameObject KidPrefab;
    [SerializeField] GameObject DogPrefab;
    [SerializeField] GameObject CatPrefab;
    [SerializeField] GameObject DianosousePrefab;
    [SerializeField] FiDoorSuccess ScptFiDoorSuccess;
    public bool FBossDead;
    bool instantiated = false;

    private void Update()
    {
        if (FBossDead)
        {
            LoadSupportiveChar();
        }
    }
    void LoadSupportiveChar()
    {
        if (!instantiated)
        {
            // The default here is 1, while SaveCharacter uses 0, so with no saved choice the
            // Prince prefab is spawned.
            savedChar = PlayerPrefs.GetInt("Character", 1);

            if (savedChar == 1)
            {
                Instantiate(PrincePrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            else if (savedChar == 2)
            {
                Instantiate(PrincessPrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            else if (savedChar == 3)
            {
                Instantiate(KidPrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            else if (savedChar == 4)
            {
                Instantiate(DogPrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            else if (savedChar == 5)
            {
                Instantiate(CatPrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            else if(savedChar == 6)
            {
                Instantiate(DianosousePrefab, SpawnPoint.position, SpawnPoint.rotation);
            }
            // This runs even when savedChar is outside 1–6 and nothing was spawned, so the door
            // script is still enabled and the flag is still set.
            ScptFiDoorSuccess.enabled = true;
            instantiated = true;
        }
    }
}
