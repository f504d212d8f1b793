/*
 * Calls TriggerMoveHand on the linked MoveHandLeft when a 3D collider tagged AA enters this
 * trigger.
 */
using UnityEngine;

public class TriggerHandMove : MonoBehaviour
{
    public MoveHandLeft MH;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "AA")
        {
            MH.TriggerMoveHand();
        }
    }
}
