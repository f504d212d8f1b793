using UnityEngine;

public class TriggerRotateBack : MonoBehaviour
{
    public RotateHand RHN;
    public RotateHand RHN2;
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
        // A "RotH" collider returns both hands to normal, so RHN and RHN2 must both be assigned.
        if (other.tag == "RotH")
        {
            AudioManager.instance.PlaySound("EarthGodHandMove");
            RHN.TriggerRotateHandNormal();
            RHN2.TriggerRotateHandNormal();
        }
    }
}
