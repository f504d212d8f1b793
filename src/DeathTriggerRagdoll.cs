using UnityEngine;

/// <summary>
/// Puts the ragdoll prefab in the character's place when it dies. Removing the character is left
/// to its caller.
/// </summary>
public class DeathTriggerRagdoll : MonoBehaviour
{
    [SerializeField]
    private GameObject ragdoll;

    public void Die()
    {
        Instantiate(ragdoll, transform.position, transform.rotation);
    }
}
