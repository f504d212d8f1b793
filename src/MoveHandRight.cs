using UnityEngine;

/// <summary>
/// One of the earth god's hands: the Animator bool "MoveHandRight" sends it to the moved pose and back.
/// </summary>
public class MoveHandRight : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void TriggerMoveHandR()
    {
        anim.SetBool("MoveHandRight", true);
    }

    public void TriggerMoveHandNormalR()
    {
        anim.SetBool("MoveHandRight", false);
    }
}
