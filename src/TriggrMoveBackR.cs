/*
 * Calls TriggerMoveHandNormalR on the linked MoveHandRight when a 3D collider tagged BB enters
 * this trigger.
 */
using UnityEngine;

public class TriggrMoveBackR : MonoBehaviour
{
    public MoveHandRight MHNR;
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
            MHNR.TriggerMoveHandNormalR();
        }
    }
}
