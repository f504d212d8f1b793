/*
 * Defines a MonoBehaviour with empty Start and Update methods, so attaching it adds no behaviour.
 */
using UnityEngine;

public class HammerGoblin : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
