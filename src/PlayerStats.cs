/*
 * Builds the player's health, lives, damage and dash buttons from PlayerPrefs in Awake, keeping
 * the first instance as a static reference. Each current value is clamped between 0 and its
 * maximum, so every maximum is loaded before its current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
    public static PlayerStats instance;

    private int _maxHealth = 100;
    public int maxHealth
    {
        get { return _maxHealth; }
        set { _maxHealth = value; }
    }

    private int _curHealth;
    public int curHealth
    {
        get { return _curHealth; }
        set { _curHealth = Mathf.Clamp(value, 0, maxHealth); }
    }


    private int _maxLives = 2;
    public int maxLives
    {
        get { return _maxLives; }
        set { _maxLives = value; }
    }

    private int _remainingLives;
    public int RemainingLives
    {
        get { return _remainingLives; }
        set { _remainingLives = Mathf.Clamp(value, 0, maxLives); }
    }

    private int _maxDamage;
    public int maxDamage
    {
        get { return _maxDamage; }
        set { _maxDamage = value; }
    }

    int totalCoin;

    private int upgradedDamage;

    public int UpgradedDamage
    {
        get { return upgradedDamage; }
        set { upgradedDamage = Mathf.Clamp(value, 0, maxDamage); }
    }


    [SerializeField] Button[] DashButton;

    private void Awake()
    {
        
        //singleton
        if(instance == null)
        {
            instance = this;
        }


        //Health
        maxHealth = PlayerPrefs.GetInt("SavedHealth", maxHealth);
        // Must follow maxHealth: with SavedHealth 150 this gives 150, whereas set earlier the
        // clamp would cap it at the default 100.
        curHealth  = maxHealth;
        //Lives
        maxLives = PlayerPrefs.GetInt("SavedLife", maxLives);
        RemainingLives = maxLives;
        //damage
        maxDamage= PlayerPrefs.GetInt("SavedDamage", maxDamage);
        // maxDamage starts at 0, so without a saved value UpgradedDamage is also 0.
        UpgradedDamage = maxDamage;
        //ability
        int savedAbilityIndex = PlayerPrefs.GetInt("SavedAbility", 0);
        for(int i =0; i<DashButton.Length; i++)
        {
            // Buttons at or past the saved count are hidden: a saved value of 1 with three buttons
            // keeps only the first, and 0 hides them all.
            if(i+1 > savedAbilityIndex)
            {
                DashButton[i].interactable = false;
                DashButton[i].gameObject.SetActive(false);
            }
        }


    }

}
