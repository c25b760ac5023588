using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store front the panels call: purchases go to IAPDemo, and what is owned is kept in Archive.
/// </summary>
public class SoomlaAndFacebook
{
    private static SoomlaAndFacebook _Ins;
    public static SoomlaAndFacebook Ins
    {
        get { return _Ins ?? (_Ins = new SoomlaAndFacebook()); }
    }

    private SoomlaAndFacebook() { }

    private List<int> m_BulletThatIDidntHave = new List<int>();

    public bool HasBuyRemoveInterstitial { get; private set; }
    public bool HasBuyEntryGift { get; private set; }

    public int CountOf_BulletThatIDidntHave
    {
        get { return m_BulletThatIDidntHave.Count; }
    }

    public void Init()
    {
        CheckHasBuyRemoveInterstitial();
        CheckHasBuyEntryGift();
        CheckAllBulletIsHave();
    }

    public void OnSoomlaStoreInitialized()
    {
        Debug.Log("store initialized");
    }

    #region Buy
    public void BuyBullet(int index, Action callBack)
    {
        IAPDemo.Ins.BuyBullet(index, callBack);
    }

    public void BuyCoins1() { IAPDemo.Ins.BuyCoins(1); }
    public void BuyCoins2() { IAPDemo.Ins.BuyCoins(2); }
    public void BuyCoins4() { IAPDemo.Ins.BuyCoins(4); }
    public void BuyCoins8() { IAPDemo.Ins.BuyCoins(8); }

    public void BuyRemoveInterstitial(Action callBack)
    {
        IAPDemo.Ins.BuyRemoveInterstitial(callBack);
    }

    public void BuyEntryGift(Action callBack)
    {
        IAPDemo.Ins.BuyEntryGift(callBack);
    }

    public void RestorePurchasesButtonClick()
    {
        IAPDemo.Ins.RestorePurchases();
    }
    #endregion

    #region Owned
    public void CheckHasBuyRemoveInterstitial()
    {
        HasBuyRemoveInterstitial = Archive.IsBuyInterstitialClean;
    }

    public void CheckHasBuyEntryGift()
    {
        HasBuyEntryGift = Archive.HasBuyEntryGift;
    }

    /// <summary>
    /// True for every owned skin, bought or given.
    /// </summary>
    public bool HasBuyBulletFromMarket(int index)
    {
        return Archive.BulletThatIHave[index];
    }

    /// <summary>
    /// Lists the skins that Archive does not record as owned. A store receipt alone grants nothing:
    /// a skin is owned only once ProcessPurchase has granted it, or it was bought with coins or given.
    /// </summary>
    public void CheckAllBulletIsHave()
    {
        m_BulletThatIDidntHave.Clear();
        for (int i = 0; i < SoomlaMarketTools.BulletCount; i++)
        {
            if (!Archive.BulletThatIHave[i])
            {
                m_BulletThatIDidntHave.Add(i);
            }
        }
    }

    /// <summary>
    /// A random skin not owned, or -1 when every skin is owned.
    /// </summary>
    public int GetRandomBulletThatIDidntHave_AfterCheck()
    {
        CheckAllBulletIsHave();
        if (m_BulletThatIDidntHave.Count == 0) return -1;
        return m_BulletThatIDidntHave[UnityEngine.Random.Range(0, m_BulletThatIDidntHave.Count)];
    }

    public int GetBulletThatIHaveWithRandom()
    {
        List<int> have = new List<int>();
        for (int i = 0; i < SoomlaMarketTools.BulletCount; i++)
        {
            if (Archive.BulletThatIHave[i]) have.Add(i);
        }
        return have[UnityEngine.Random.Range(0, have.Count)];
    }
    #endregion
}
