using UnityEngine;

public class TriggerHandRotate : MonoBehaviour
{
    public RotateHand RH;
    public RotateHand RH2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A "RotH" collider turns both hands, so RH and RH2 must both be assigned.
        if(other.tag == "RotH")
        {
            AudioManager.instance.PlaySound("EarthGodHandMove");
            RH.TriggerRotateHand();
            RH2.TriggerRotateHand();
        }
    }
}
