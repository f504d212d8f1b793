using UnityEngine;

/// <summary>
/// Loot table of an enemy: loot[i] drops with weight dropRarity[i] against the sum of all weights.
/// </summary>
public class EnemyDrop : MonoBehaviour
{
    [SerializeField]
    private GameObject[] loot;
    [SerializeField]
    private int[] dropRarity;

    /// <summary>
    /// Called by EnemyBoss at death. Drops one item at the enemy and sends it to the player.
    /// </summary>
    public void calculator()
    {
        int total = 0;
        foreach (int rarity in dropRarity)
        {
            total += rarity;
        }
        // The int overload excludes the max, so each item wins rarity out of total draws.
        int roll = Random.Range(0, total);
        for (int i = 0; i < loot.Length; i++)
        {
            if (roll < dropRarity[i])
            {
                GameObject item = Instantiate(loot[i], transform.position, Quaternion.identity);
                item.GetComponentInChildren<LootFollow>().StartFollowing();
                return;
            }
            roll -= dropRarity[i];
        }
    }
}
