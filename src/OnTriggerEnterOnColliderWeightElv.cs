/*
 * Enables both side-bar colliders when an object tagged TwoTrigElev enters. They are never
 * switched off here.
 */
using UnityEngine;

public class onTriggerEnterOnColliderWeightElv : MonoBehaviour
{
    public Collider2D SideBar1;
    public Collider2D SideBar2;


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "TwoTrigElev")
        {
            SideBar1.enabled = true;
            SideBar2.enabled = true;
        }

    }
}
