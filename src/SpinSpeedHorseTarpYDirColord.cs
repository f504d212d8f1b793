/*
 * Sets the playback speed of the Anim_TrapCutter_Play clip on anim to SpinSpeed once at start.
 */
using UnityEngine;

public class SpinSpeedHorseTarpYDirColord : MonoBehaviour
{     
    public Animation anim;
     [SerializeField]
    private float SpinSpeed = 2f;
   
    void Start()
    {
        anim["Anim_TrapCutter_Play"].speed = SpinSpeed;    
    }
   
}
