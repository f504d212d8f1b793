using UnityEngine;

public class FiDoorSuccess : MonoBehaviour
{
    [SerializeField] private GameObject SupChar;

    [SerializeField] private SupportiveCharController SupCharScpt;

    private float nextTimeToSh;

    // Update is called once per frame
    void Update()
    {
        if (SupChar == null)
        {
            FindSuportiveCharObj();
        }

        if (SupChar == null)
        {
            return;
        }
    }

    void FiDoorOpened()
    {
        SupCharScpt.engagueBool = true;
    }

    void FindSuportiveCharObj()
    {
        if (nextTimeToSh <= Time.time)
        {
            GameObject SupCharr = GameObject.FindGameObjectWithTag("SupChar");
            if (SupCharr != null)
            {
                SupChar = SupCharr;
                SupCharScpt = SupChar.GetComponent<SupportiveCharController>();
            }
            nextTimeToSh = Time.time + 0.5f;
        }
    }
}
