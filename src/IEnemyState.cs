/*
 * Per-state behaviour contract for EnemyMy; only Enter is handed the enemy instance.
 */
using UnityEngine;

public interface IEnemyState
{
    void Execute();
    void Enter(EnemyMy enemy);
    void Exit();
    void OnTriggerEnter(Collider2D other);
}
