using UnityEngine;

public class MeleeStateBoss : IEnemyStateBoss
{
    private EnemyBoss enemy;
    private float attackTimer;
    private float attackCooldown = 3f;
    /// <summary>
    /// Starts true, so the first Execute attacks at once.
    /// </summary>
    private bool canAttack = true;

    public void Enter(EnemyBoss enemy)
    {
        this.enemy = enemy;
       
    }
    public void Execute()
    {
        Attack();
        // The range check comes first: a target in ranged but not melee range switches to ranged
        // even while still sighted.
        if (enemy.InRangeAttackRange && !enemy.InMeleeRange)//if player leave from the melee range attack with range attack
        {
            enemy.ChangeState(new RangedStateBoss());
        }
        else if (this.enemy.Target == null)//if player is out of sight go to idle
        {
            this.enemy.ChangeState(new IdleStateBoss());
        }
    }
    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D other)
    {
 
    }

    private void Attack()
    {
        attackTimer += Time.deltaTime;
        // After the first hit, attacks repeat every 3 s while this state lasts.
        if (attackTimer >= attackCooldown)//make sure the attack animation is triggered once
        {
            canAttack = true;
            attackTimer = 0;
        }
        if (canAttack)
        {
            canAttack = false;

            enemy.At();//attack player

        } 
    }
}
