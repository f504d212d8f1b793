using UnityEngine;

/// <summary>
/// One of the earth god's hands: the Animator bool "RotateHand" sends it to the rotated pose and back.
/// </summary>
public class RotateHand : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void TriggerRotateHand()
    {
        anim.SetBool("RotateHand", true);
    }

    public void TriggerRotateHandNormal()
    {
        anim.SetBool("RotateHand", false);
    }
}
