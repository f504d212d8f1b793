/*
 * Animator state behaviour that marks the Character as attacking while the state runs, then on
 * exit disables its sword collider and clears both attack triggers.
 */
using UnityEngine;

public class AttackBehaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Character>().Attack = true;
        animator.SetFloat("speed", 0);//make sure player does cut the attack with idle


    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Character>().Attack = false;
        animator.GetComponent<Character>().SwordCollider.enabled = false;
        // Clearing the triggers on exit drops any press queued during the attack, so it cannot
        // start another attack right after.
        animator.ResetTrigger("attack");
        animator.ResetTrigger("RangeAttack");

    }
}
