/*
 * Keeps a reference to the object tagged "SupChar" and its SupportiveCharController, searching for
 * it until found. FiDoorOpened, which nothing in this class calls, sets that controller's
 * engagueBool.
 */
using UnityEngine;

public class FiDoorSuccess : MonoBehaviour
{
    [SerializeField] private GameObject SupChar;

    [SerializeField] private SupportiveCharController SupCharScpt;

    private float nextTimeToSearch;

    // Update is called once per frame
    void Update()
    {
        if (SupChar == null)
        {
            FindSupportiveCharObj();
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

    void FindSupportiveCharObj()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("SupChar");
            if (searchResult != null)
            {
                SupChar = searchResult;
                SupCharScpt = SupChar.GetComponent<SupportiveCharController>();
            }
            // The next search time moves on even when nothing was found, so the tag lookup runs at
            // most twice a second.
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
}
