/*
 * Calls TriggerMoveHandNormal on the linked MoveHandLeft when a 3D collider tagged AA enters this
 * trigger.
 */
using UnityEngine;

public class TriggrMoveBack : MonoBehaviour
{
    public MoveHandLeft MHN;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "AA")
        {
            MHN.TriggerMoveHandNormal();
        }
    }
}
