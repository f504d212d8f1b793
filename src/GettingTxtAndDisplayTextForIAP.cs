/*
 * Shows purchase feedback messages. The fail and no-connection methods activate the message for
 * whichever of the upgrade and store menus is active in the hierarchy. Each success method
 * activates one fixed message. The Instance field is neither assigned nor read in this class.
 */
using UnityEngine;

public class GettingTxtAndDisplayTextForIAP : MonoBehaviour
{
    private IapManager Instance;

    [SerializeField] private GameObject PurechaseSuccessText;
    [SerializeField] private GameObject StoreMenuPurechaseSuccessText;

    [SerializeField] private GameObject NoConnectionText;
    [SerializeField] private GameObject StoreMenuNoConnectionText;

    [SerializeField] private GameObject PurchaseFailText;
    [SerializeField] private GameObject StorMenuPurchaseFailText;

    [SerializeField] private GameObject UpgrdMenu;
    [SerializeField] private GameObject StoreMenu;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void FailedRest()
    {
        Debug.Log("Internet On But Purchase Fail");
        // The two checks are independent: if both menus are active both fail texts appear, and if
        // neither is, only the log line happens.
        if (UpgrdMenu.activeInHierarchy)
        {
            PurchaseFailText.SetActive(true);
        }
        if (StoreMenu.activeInHierarchy)
        {
            StorMenuPurchaseFailText.SetActive(true);
        }
    }

    public void NoInterDisplayText()
    {
        // Shows nothing unless Application reports no reachability; the menu checks then work as
        // in FailedRest.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (UpgrdMenu.activeInHierarchy)
            {
                NoConnectionText.SetActive(true);
            }
            if (StoreMenu.activeInHierarchy)
            {
                StoreMenuNoConnectionText.SetActive(true);
            }
        }
    }

    public void UpgradeMenuPurchaseSuccesfullTextShow()
    {
        PurechaseSuccessText.SetActive(true);
    }
    public void StoreMenuPurchaseSuccesfullTextShow()
    {
        StoreMenuPurechaseSuccessText.SetActive(true);
    }
    
}
