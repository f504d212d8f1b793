/*
 * Calls TriggerMoveHandR on the linked MoveHandRight when a 3D collider tagged BB enters this
 * trigger.
 */
using UnityEngine;

public class TriggerHandMoveR : MonoBehaviour
{
    public MoveHandRight MHR;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "BB")
        {
            MHR.TriggerMoveHandR();
        }
    }
}
