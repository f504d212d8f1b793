/*
 * Keeps the sword collider off and the attack flag cleared for the whole jump state, both on entry
 * and again every frame.
 */
using UnityEngine;

public class JumpBehaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Character>().SwordCollider.enabled = false;
        animator.GetComponent<PlayerController>().attack = false;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Repeating this each update cancels any attack that gets flagged mid-jump.
        animator.GetComponent<Character>().SwordCollider.enabled = false;
        animator.GetComponent<PlayerController>().attack = false;
    }
}
