/*
 * Empty MonoBehaviour whose Start and Update have no code.
 */
using UnityEngine;
using UnityEngine.AI;

public class SmallOrangeDevil : MonoBehaviour
{
   

    void Start()
    {
     
    }

  
    void Update()
    {
        
    }
}
