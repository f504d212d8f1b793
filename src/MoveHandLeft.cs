using UnityEngine;

/// <summary>
/// One of the earth god's hands: the Animator bool "MoveHandLeft" sends it to the moved pose and back.
/// </summary>
public class MoveHandLeft : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void TriggerMoveHand()
    {
        anim.SetBool("MoveHandLeft", true);
    }

    public void TriggerMoveHandNormal()
    {
        anim.SetBool("MoveHandLeft", false);
    }
}
