/*
 * Sells products through Unity IAP. InitializePurchasing registers the product ids and passes this
 * listener to UnityPurchasing; OnInitialized then stores the controller that BuyProductID needs.
 * Each button method passes one id to BuyProductID, and the store answers in ProcessPurchase or
 * OnPurchaseFailed. ProcessPurchase writes upgrade levels to PlayerPrefs or adds coins. Each
 * outcome is shown through DisplayText, and failures pick their message by network reachability.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IapManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Awake sets this; an IapManager that wakes while another is held destroys its own GameObject.
    /// </summary>
    public static IapManager Instance;

    private IStoreController m_StoreController;

    [SerializeField] private GettingTxtAndDisplayTextForIAP DisplayText;

    #region ProductIDs
    /// <summary>
    /// These strings are both the ids registered with the store and the cases ProcessPurchase
    /// matches on.
    /// </summary>
    private const string health1 = "health1";
    private const string health2 = "health2";
    private const string health3 = "health3";
    private const string damage1 = "damage1";
    private const string damage2 = "damage2";
    private const string life1 = "life1";
    private const string life2 = "life2";
    private const string healthStrip = "healthstrip";
    private const string damageStrip = "damagestrip";
    private const string lifeStrip = "lifestrip";
    private const string dashAbility = "dashability";
    private const string coinBag50 = "coinbag50";
    private const string coinBag500 = "coinbag500";
    private const string coinBag1000 = "coinbag1000";
    private const string coinBag5000 = "coinbag5000";
    private const string coinBag8000 = "coinbag8000";
    private const string coinBag12000 = "coinbag12000";
    #endregion

    #region Levels
    // Level N of a stat is its base plus N steps; the bases are PlayerStats' values without upgrades.
    private const int BaseHealth = 100;
    /// <summary>
    /// Health levels 1 to 3 save 150, 200 and 250.
    /// </summary>
    private const int HealthStep = 50;
    private const int TopHealthLevel = 3;
    /// <summary>
    /// Damage has no base: levels 1 and 2 save 5 and 10.
    /// </summary>
    private const int DamageStep = 5;
    private const int TopDamageLevel = 2;
    /// <summary>
    /// Life levels 1 and 2 save 3 and 4.
    /// </summary>
    private const int BaseLife = 2;
    private const int LifeStep = 1;
    private const int TopLifeLevel = 2;
    /// <summary>
    /// The dash purchase saves this as SavedAbility.
    /// </summary>
    private const int DashAbilityIndex = 1;
    #endregion

    private void Awake()
    {
        //singleton
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
    }

    public void InitializePurchasing()
    {
        // Once OnInitialized has stored a controller, further calls do nothing.
        if (IsInitialized())
        {
            return;
        }
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // There are eleven non-consumables: the stat levels, the three strips and the dash
        // ability.
        builder.AddProduct(health1, ProductType.NonConsumable);
        builder.AddProduct(health2, ProductType.NonConsumable);
        builder.AddProduct(health3, ProductType.NonConsumable);
        builder.AddProduct(damage1, ProductType.NonConsumable);
        builder.AddProduct(damage2, ProductType.NonConsumable);
        builder.AddProduct(life1, ProductType.NonConsumable);
        builder.AddProduct(life2, ProductType.NonConsumable);
        builder.AddProduct(healthStrip, ProductType.NonConsumable);
        builder.AddProduct(damageStrip, ProductType.NonConsumable);
        builder.AddProduct(lifeStrip, ProductType.NonConsumable);
        builder.AddProduct(dashAbility, ProductType.NonConsumable);

        // There are six consumable coin bags, which can be bought any number of times.
        builder.AddProduct(coinBag50, ProductType.Consumable);
        builder.AddProduct(coinBag500, ProductType.Consumable);
        builder.AddProduct(coinBag1000, ProductType.Consumable);
        builder.AddProduct(coinBag5000, ProductType.Consumable);
        builder.AddProduct(coinBag8000, ProductType.Consumable);
        builder.AddProduct(coinBag12000, ProductType.Consumable);

        // This returns before the store answers; the result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null;
    }

    #region PowerUPS
    public void Health1() { BuyProductID(health1); }
    public void Health2() { BuyProductID(health2); }
    public void Health3() { BuyProductID(health3); }
    public void Damage1() { BuyProductID(damage1); }
    public void Damage2() { BuyProductID(damage2); }
    public void Life1() { BuyProductID(life1); }
    public void Life2() { BuyProductID(life2); }
    #endregion

    #region Strips
    public void HealthStrip() { BuyProductID(healthStrip); }
    public void DamageStrip() { BuyProductID(damageStrip); }
    public void LifeStrip() { BuyProductID(lifeStrip); }
    #endregion

    #region Abilities
    public void DashAbility() { BuyProductID(dashAbility); }
    #endregion

    #region CoinBags
    public void BuyCoinBag50() { BuyProductID(coinBag50); }
    public void BuyCoinBag500() { BuyProductID(coinBag500); }
    public void BuyCoinBag1000() { BuyProductID(coinBag1000); }
    public void BuyCoinBag5000() { BuyProductID(coinBag5000); }
    public void BuyCoinBag8000() { BuyProductID(coinBag8000); }
    public void BuyCoinBag12000() { BuyProductID(coinBag12000); }
    #endregion

    /// <summary>
    /// Asks the billing service for the product; the answer comes back through ProcessPurchase or
    /// OnPurchaseFailed. Without an initialized store the purchase fails at once.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID looks up the product among those registered in InitializePurchasing.
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
                return;
            }
        }
        // Reached when the store is not initialized, the id is unknown or the product cannot be
        // bought now.
        PurchaseFailed();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // The failure is only logged, and no controller is stored, so every later purchase goes
        // straight to PurchaseFailed.
        Debug.Log("Purchasing initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // An id matching no case changes nothing but is still reported as Complete.
        switch (args.purchasedProduct.definition.id)
        {
            case health1: RaiseStat("SavedHealth", BaseHealth + HealthStep * 1); break;
            case health2: RaiseStat("SavedHealth", BaseHealth + HealthStep * 2); break;
            case health3: RaiseStat("SavedHealth", BaseHealth + HealthStep * 3); break;
            case damage1: RaiseStat("SavedDamage", DamageStep * 1); break;
            case damage2: RaiseStat("SavedDamage", DamageStep * 2); break;
            case life1: RaiseStat("SavedLife", BaseLife + LifeStep * 1); break;
            case life2: RaiseStat("SavedLife", BaseLife + LifeStep * 2); break;
            // Each strip saves the top level of its stat at once: health 250, damage 10, lives 4.
            case healthStrip: RaiseStat("SavedHealth", BaseHealth + HealthStep * TopHealthLevel); break;
            case damageStrip: RaiseStat("SavedDamage", DamageStep * TopDamageLevel); break;
            case lifeStrip: RaiseStat("SavedLife", BaseLife + LifeStep * TopLifeLevel); break;
            case dashAbility: RaiseStat("SavedAbility", DashAbilityIndex); break;
            case coinBag50: AddCoins(50); break;
            case coinBag500: AddCoins(500); break;
            case coinBag1000: AddCoins(1000); break;
            case coinBag5000: AddCoins(5000); break;
            case coinBag8000: AddCoins(8000); break;
            case coinBag12000: AddCoins(12000); break;
        }
        // Complete tells the store the purchase has been granted, so it is not sent again as
        // pending.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
        PurchaseFailed();
    }

    /// <summary>
    /// A saved stat never goes down: buying a lower level than the one owned changes nothing.
    /// </summary>
    void RaiseStat(string key, int value)
    {
        // For example, with SavedHealth at 200, buying health1 (150) keeps 200, and the success
        // text still shows.
        PlayerPrefs.SetInt(key, Mathf.Max(PlayerPrefs.GetInt(key, 0), value));
        DisplayText.UpgradeMenuPurchaseSuccesfullTextShow();
    }

    void AddCoins(int amount)
    {
        // Coins go both into the saved total and into MainCurrency.
        PlayerPrefs.SetInt("SavedMoney", PlayerPrefs.GetInt("SavedMoney", 0) + amount);
        MoneyManager.MainCurrency += amount;
        DisplayText.StoreMenuPurchaseSuccesfullTextShow();
    }

    void PurchaseFailed()
    {
        // Any reachability other than NotReachable, whether over a local network or mobile data,
        // gets the general failure text.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            DisplayText.FailedRest();
        }
        else
        {
            DisplayText.NoInterDisplayText();
        }
    }
}
