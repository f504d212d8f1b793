/*
 * On each enable, starts IapManager purchase setup when the device reports any network
 * reachability, and shows the connecting-to-server text only when it reports none.
 */
using UnityEngine;

public class InitializeAD : MonoBehaviour
{
    [SerializeField] private GameObject ConnectinToServerText;
    void OnEnable()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
             IapManager.Instance.InitializePurchasing();
            ConnectinToServerText.SetActive(false);
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

            ConnectinToServerText.SetActive(true);
        }
    }
}
