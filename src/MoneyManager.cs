/*
 * Holds two static coin counts, kept across scenes by one persistent instance. Money is reset from
 * startingMoney in Start, while MainCurrency is read from the PlayerPrefs key SavedMoney, falling
 * back to 0.
 */
using UnityEngine;

public class MoneyManager : MonoBehaviour
{
    public static MoneyManager instance;

    private int startingMoney;
    private static int money;
    private static int mainCurrency;
    
    public static int Money
    {
        get
        {
            return money;
        }
        set
        {
            money = value;
        }
    }
    public static int MainCurrency
    {
        get
        {
            return mainCurrency;
        }
        set
        {
            mainCurrency = value;
        }
    }

    /// <summary>
    /// A later copy destroys its own GameObject, so only the first instance survives scene loads.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
    }
    private void Start() 
    {
       Money = startingMoney;
       MainCurrency = PlayerPrefs.GetInt("SavedMoney", 0);
    }
    
}
