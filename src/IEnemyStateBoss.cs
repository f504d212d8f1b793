/*
 * Same state contract as IEnemyState, but Enter receives an EnemyBoss instead.
 */
using UnityEngine;

public interface IEnemyStateBoss
{
    void Execute();
    void Enter(EnemyBoss enemy);
    void Exit();
    void OnTriggerEnter(Collider2D other);
}
