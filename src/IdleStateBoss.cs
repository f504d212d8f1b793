/*
 * Each Execute zeroes the speed parameter and adds to a timer, switching to PatrolStateBoss when
 * the random duration passes or when the boss has a Target.
 */
using UnityEngine;

public class IdleStateBoss : IEnemyStateBoss
{
    private EnemyBoss enemy;
    private float idleTimer;
    private float idleDuration;

    public void Enter(EnemyBoss enemy)
    {
        // Integer Random.Range excludes the maximum, so this is a whole 1 to 7 seconds.
        idleDuration = Random.Range(1, 8);
        this.enemy = enemy;


    }
    public void Execute()
    {
        Idle();
        if(enemy.Target != null)
        {
            enemy.ChangeState(new PatrolStateBoss());
        }
    }
    public void Exit()
    {

    }


    public void OnTriggerEnter(Collider2D other)
    {

    }

    void Idle()
    {

        enemy.MyAnimator.SetFloat("speed", 0);
        idleTimer += Time.deltaTime;
        if(idleTimer >= idleDuration)//if we stand idle for longer than the idle duration begin patrol state
        {
            enemy.ChangeState(new PatrolStateBoss());
        }
    }

}
