using UnityEngine;

public class PatrolStateBoss : IEnemyStateBoss
{
    private EnemyBoss enemy;
    private float patrolTimer;
    private float patrolDuration;

    public void Enter(EnemyBoss enemy)
    {
        // The int overload excludes the max, so the walk lasts 1 to 10 whole seconds.
        patrolDuration = Random.Range(1, 11);
        this.enemy = enemy;
    }
    public void Execute()
    {
        Patrol();
        // Melee range is checked first; a target in neither range is followed by the patrol walk.
        if (enemy.Target != null)
        {
            if (enemy.InMeleeRange)
            {
                enemy.ChangeState(new MeleeStateBoss());
            }
            else if (enemy.InRangeAttackRange)
            {
                enemy.ChangeState(new RangedStateBoss());
            }
        }
    }
    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D other)
    {

    }

    void Patrol()
    {
        // Move turns the boss round at an edge while it patrols.
        enemy.Move();
        patrolTimer += Time.deltaTime;
        if (patrolTimer >= patrolDuration)//if we patrol for longer than the patrol duration go back to idle
        {
            enemy.ChangeState(new IdleStateBoss());
        }
    }
}
