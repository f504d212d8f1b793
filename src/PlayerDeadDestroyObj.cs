/*
 * Destroys DestroyObj once the GameMaster singleton reports the player dead. The check runs every
 * frame.
 */
using UnityEngine;

public class PlayerDeadDestroyObj : MonoBehaviour
{

    [SerializeField] private GameObject DestroyObj;



   

    void Update()
    {
       if(GameMaster.gm.PlayerIsDead)
        {
            Destroy(DestroyObj);
        }
    }
}
