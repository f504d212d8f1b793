/*
 * Provides parameterless public methods for UI buttons, each forwarding one purchase request to
 * the IapManager singleton; the class holds no state.
 */
using UnityEngine;

public class IapButton : MonoBehaviour
{



    #region PowerUPS

    /// <summary>
    /// Each power-up, strip and ability method maps one-to-one onto the IapManager method of the
    /// same name without the Buy prefix.
    /// </summary>
    public void BuyHealth1()
    {
        IapManager.Instance.Health1();
    }
    public void BuyHealth2()
    {
        IapManager.Instance.Health2();
    }
    public void BuyHealth3()
    {
        IapManager.Instance.Health3();
    }

    public void BuyDamage1()
    {
        IapManager.Instance.Damage1();
    }
    public void BuyDamage2()
    {
        IapManager.Instance.Damage2();
    }

    public void BuyLife1()
    {
        IapManager.Instance.Life1();
    }

    public void BuyLife2()
    {
        IapManager.Instance.Life2();
    }
    #endregion

    #region Strips

    public void BuyHealthStrip()
    {
        IapManager.Instance.HealthStrip();
    }

    public void BuyDamageStrip()
    {
        IapManager.Instance.DamageStrip();
    }

    public void BuyLifeStrip()
    {
        IapManager.Instance.LifeStrip();
    }

    #endregion

    #region Abilities

    public void BuyDashAbility()
    {
        IapManager.Instance.DashAbility();
    }

    #endregion

    #region CoinBags
    /// <summary>
    /// Slots 1 to 6 call BuyCoinBag50, BuyCoinBag500, BuyCoinBag1000, BuyCoinBag5000,
    /// BuyCoinBag8000 and BuyCoinBag12000 in that order, so the slot numbers do not match the
    /// manager's method suffixes.
    /// </summary>
    public void BuyCoinBag1()
    {
        IapManager.Instance.BuyCoinBag50();
    }

    public void BuyCoinBag2()
    {
        IapManager.Instance.BuyCoinBag500();
    }

    public void BuyCoinBag3()
    {
        IapManager.Instance.BuyCoinBag1000();
    }

    public void BuyCoinBag4()
    {
        IapManager.Instance.BuyCoinBag5000();
    }

    public void BuyCoinBag5()
    {
        IapManager.Instance.BuyCoinBag8000();
    }

    public void BuyCoinBag6()
    {
        IapManager.Instance.BuyCoinBag12000();
    }

    #endregion

}
