using UnityEngine;

public class RangedStateBoss : IEnemyStateBoss
{
    private EnemyBoss enemy;
    private float rangeTimer;
    private float rangeCooldown = 3f;
    /// <summary>
    /// Starts true, so the first Execute fires at once.
    /// </summary>
    private bool canRange = true;

    public void Enter(EnemyBoss enemy)
    {
        this.enemy = enemy;

    }
    public void Execute()
    {
        RangeAttack();
        if (enemy.InMeleeRange)//if player comes close attack with melee
        {
            enemy.ChangeState(new MeleeStateBoss());
        }
        else if (enemy.Target != null)
        {
            // Walks toward the target; at an edge Move drops the target and goes idle.
            enemy.Move();
        }
        else//if player is out of sight go to idle
        {
            enemy.ChangeState(new IdleStateBoss());
        }
    }
    public void Exit()
    {

    }

    public void OnTriggerEnter(Collider2D other)
    {

    }

    private void RangeAttack()
    {
        rangeTimer += Time.deltaTime;
        // After the first shot, shots repeat every 3 s while this state lasts. The attack
        // animation's event calls EnemyBoss.rangeAtack.
        if (rangeTimer >= rangeCooldown)
        {
            canRange = true;
            rangeTimer = 0;
        }
        if (canRange)
        {
            canRange = false;
            enemy.MyAnimator.SetTrigger("RangeAttack");
        }
    }
}
