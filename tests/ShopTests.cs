/*
 * Opens the skin panel from a ready round, scrolls it with ScrollTo, and checks the shown name,
 * the price and which skins are owned. FakeStore records each store request and pays it once
 * PayPurchases is set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameFresh
{
    /// <summary>Scrolls the skin list to the unit of that skin (-1 is the random one).</summary>
    void ScrollTo(int index)
    {
        // The list has one unit per skin plus the random one, and the value lands mid-way in unit
        // index + 1: index -1 gives 0.5 / count and index 5 gives 6.5 / count.
        float count = SoomlaMarketTools.BulletCount + 1;
        // Invariant culture keeps a dot as the decimal mark in the command text.
        Do("scroll BulletScroll " + ((index + 1.5f) / count).ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    [Fact]
    public void Job12_ChooseASkin_ConfirmEquipsAnOwnedSkinOrRandom()
    {
        Application.systemLanguage = SystemLanguage.French;
        ReadyRound("StartButton", "BulletThatIHave0=33");
        Do("click BulletSelectButton");
        Assert.True(GameObject.Find("BulletSelectPanel") != null);
        ScrollTo(5);
        Assert.Contains("BulletName: " + TextCenter.Ins.Bullet[5], Screen);
        Do("click ConfirmButton");
        Assert.Equal(5, Archive.Bullet);
        Assert.True(GameObject.Find("BulletSelectPanel") == null);

        Do("click BulletSelectButton");
        ScrollTo(-1);
        Assert.Contains("BulletName: " + TextCenter.Ins.RandomBullet, Screen);
        Do("click ConfirmButton");
        // 9999 marks the random choice, and it stays saved after NewRun.
        Assert.Equal(9999, Archive.Bullet);
        NewRun();
        Assert.Equal(9999, Archive.Bullet);
    }

    [Fact]
    public void ChooseASkin_ANotOwnedSkinCannotBeConfirmedAndTurnBackCloses()
    {
        ReadyRound();
        Do("click BulletSelectButton");
        ScrollTo(3);
        Do("click ConfirmButton");
        // Skin 3 is not owned, so confirming keeps skin 0 and the buy-with-money button shows.
        Assert.Equal(0, Archive.Bullet);
        Assert.True(GameObject.Find("BuyWithMoneyButton") != null);
        Do("click BulletSelectTurnBackButton");
        Assert.True(GameObject.Find("BulletSelectPanel") == null);
    }

    [Fact]
    public void Job13_BuyASkinWithMoney_OwnedOnlyWhenThePurchaseIsPaid()
    {
        ReadyRound();
        Do("click BulletSelectButton");
        ScrollTo(3);
        Assert.Contains("BuyWithMoneyPrice: USD / 0.99", Screen);
        Do("click BuyWithMoneyButton");
        // An unpaid purchase sends a request ending in .set_bat and grants nothing.
        Assert.EndsWith(".set_bat", FakeStore.Requests.Last());
        Assert.False(Archive.BulletThatIHave[3]);

        FakeStore.PayPurchases = true;
        Do("click BuyWithMoneyButton");
        Assert.True(Archive.BulletThatIHave[3]);
        Do("wait 0.1");
        Do("click ConfirmButton");
        Assert.Equal(3, Archive.Bullet);
    }

    [Fact]
    public void BuyASkinWithMoney_ARefusedReceiptLeavesItUnownedWhenThePanelChecksAgain()
    {
        // On Android the paid receipt is refused, so scrolling away and back makes the panel check
        // again and skin 3 stays unowned.
        Application.platform = RuntimePlatform.Android;
        ReadyRound();
        Do("click BulletSelectButton");
        ScrollTo(3);
        FakeStore.PayPurchases = true;
        Do("click BuyWithMoneyButton");
        ScrollTo(4);
        ScrollTo(3);
        Assert.False(Archive.BulletThatIHave[3]);
        Do("click ConfirmButton");
        Assert.Equal(0, Archive.Bullet);
    }
}

/// <summary>
/// Restore is reached through the coin buy panel, and its result text shows until the close button
/// removes the panel.
/// </summary>
public class GameRestoreTests : GameFresh
{
    [Fact]
    public void Job05_RestorePurchases_InTheGameSceneToo()
    {
        ReadyRound();
        Do("click BuyCoinButton");
        Do("click GameRestoreButton");
        Assert.Contains("GameRestoredText: Purchases restored", Screen);
        Do("click CloseGameRestoredButton");
        Assert.True(GameObject.Find("GameRestoredPanel") == null);
    }
}
