/*
 * Turns off the character's sword collider whenever its animator leaves this state.
 */
using UnityEngine;

public class AttackBehaviourr : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Character>().SwordCollider.enabled = false;
    }
}
