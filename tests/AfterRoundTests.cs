/*
 * Drives the screens around the end of a Game round through the same commands a player types: the
 * coin shop, the skin offer, the free gift timer, the double-coins video, the new-skin reveal,
 * sharing, the rules panel and recording. Each test inherits GameFresh, so it starts as a new
 * program run with its own PlayerPrefs folder. ReadyRound writes the given saved keys before
 * launch, seeds Random with 7 and waits until the chosen mode is ready. Hit and ToResult then play
 * until the result screen. Coins, purchases and gift times are read back from Archive, and the
 * shown texts from Screen.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AfterRoundTests : GameFresh
{
    [Fact]
    public void Job14_CoinShop_PricesCoinPacksWhenPaidRemoveAdsAndAVideoForCoins()
    {
        ReadyRound("StartButton", "Coin=5");
        Do("click BuyCoinButton");
        Assert.True(GameObject.Find("BuyPanel") != null);
        Assert.Contains("Price1: USD / 0.99", Screen);
        Assert.Contains("Price100:  Remove interstitial Ads $0.99", Screen);
        // FakeStore.PayPurchases is not set yet, and the test expects this purchase to leave the 5
        // saved coins as they are.
        Do("click Buy1Button");
        Assert.Equal(5, Archive.Coin);

        FakeStore.PayPurchases = true;
        Do("click Buy2Button");
        Do("click Buy8Button");
        // The two paid packs together add 1800 and 9000 to the 5 saved coins, which makes 10805.
        Assert.Equal(5 + 1800 + 9000, Archive.Coin);
        Do("click RemoveAdsButton");
        Assert.True(Archive.IsBuyInterstitialClean);
        Assert.Contains("Price100: Interstitial removed", Screen);

        Do("click ADCoinsButton");
        // The coin video adds 100 on top, so 10805 becomes 10905.
        Assert.Equal(5 + 1800 + 9000 + 100, Archive.Coin);
        Do("click CloseBuyPanelButton");
        Assert.True(GameObject.Find("BuyPanel") == null);
    }

    [Fact]
    public void Job15_ToyOffer_BuysARandomSkinWithCoinsAfterARound()
    {
        // 60 coins is more than the offer price of 25 that the test expects, so 35 should remain
        // after the buy.
        ReadyRound("StartButton", "Coin=60");
        Hit();
        ToResult();
        Do("wait 1");
        Assert.True(GameObject.Find("RandomToyPanel") != null);
        Assert.Contains("PriceText: 25", Screen);
        // This counts the true entries of BulletThatIHave, so one newly owned skin must raise the
        // count by exactly one.
        int owned = Archive.BulletThatIHave.Count(b => b);
        Do("click BuyToyButton");
        Assert.Equal(owned + 1, Archive.BulletThatIHave.Count(b => b));
        Assert.Equal(60 - 25, Archive.Coin);
        Assert.Equal(1, Archive.BulletBuyCount);
    }

    [Fact]
    public void ToyOffer_NotShownWithoutEnoughCoinsAndClosable()
    {
        // 10 coins is below the price of 25, so Show returns false and no buy button exists. The
        // test expects a click on an absent button to throw ArgumentException.
        ReadyRound("StartButton", "Coin=10");
        Hit();
        ToResult();
        Do("wait 1");
        Assert.False(RandomToyPanel.Ins.Show());
        Assert.Throws<ArgumentException>(() => Do("click BuyToyButton"));

        // 30 coins is set straight in Archive, which is enough for Show to open the panel. Closing
        // the panel must not spend any of the coins.
        Archive.Coin = 30;
        Assert.True(RandomToyPanel.Ins.Show());
        Do("wait 1");
        Do("click CloseToyButton");
        Do("wait 1");
        // After the close and a one-second wait the button is gone, so a second click on it
        // throws.
        Assert.Throws<ArgumentException>(() => Do("click CloseToyButton"));
        Assert.Equal(30, Archive.Coin);
    }

    [Fact]
    public void Job16_FreeGift_ShowsTheTimeLeftThenOpensForCoins()
    {
        // The gift time is stored with the invariant culture, as the game saves it. A gift taken 3
        // minutes ago leaves the wait text at 0 hour 6 minute.
        ReadyRound("StartButton", "LastFreeGiftGetTime=" + DateTime.Now.AddMinutes(-3).ToString(CultureInfo.InvariantCulture));
        Hit();
        ToResult();
        Do("wait 1");
        Assert.Contains("LeftTimeText: Free gift in 0 hour 6 minute", Screen);

        NewRun();
        // Eleven minutes back, the wait is over and the gift button shows instead of the timer.
        ReadyRound("StartButton", "LastFreeGiftGetTime=" + DateTime.Now.AddMinutes(-11).ToString(CultureInfo.InvariantCulture));
        Hit();
        ToResult();
        Do("wait 1");
        Assert.Contains("FreeGift: Free gift!", Screen);
        int coins = Archive.Coin;
        // The current culture is saved here and put back in finally, so the switch does not carry
        // over into other tests in the same process.
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // The gift is opened on an English device, which then switches to German.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Do("click FreeGiftButton");
            Do("wait 3");
            // The gift amount is random, and the test only bounds it to between 200 and 299 coins.
            Assert.InRange(Archive.Coin - coins, 200, 299);
            Assert.Equal(1, Archive.FreeGiftGetCount);
            NewRun();
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // Reading under de-DE checks that a time saved while en-US was current still parses.
            // After the first gift, the next wait must come out at 29 to 30 minutes.
            Assert.InRange(FreeGift.LeftTimeToNextGift.TotalMinutes, 29, 30);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void FreeGift_WaitsGrowWithEachGift()
    {
        // No scene is launched in this test. FreeGift is read straight from the values set on
        // Archive after loading it.
        Archive.Load();
        Archive.FreeGiftGetCount = 2;
        Archive.LastFreeGiftGetTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        // With two gifts taken and the last one taken now, the wait is an hour; with nine gifts it
        // is twelve hours. The lower bounds of 59 minutes and 11.9 hours leave room for the time
        // that passes while the test runs.
        Assert.InRange(FreeGift.LeftTimeToNextGift.TotalMinutes, 59, 60);
        Archive.FreeGiftGetCount = 9;
        Assert.InRange(FreeGift.LeftTimeToNextGift.TotalHours, 11.9, 12);
    }

    [Fact]
    public void Job17_DoubleCoins_AVideoPaysTheBonus()
    {
        ReadyRound();
        // Hits at most 40 times, stopping once either the round's coins or the total passes 10, so
        // there are coins for the bonus to double.
        for (int i = 0; i < 40 && GameProcess.Ins.LastRoundCoinGet <= 10 && Archive.Coin <= 10; i++) Hit();
        ToResult();
        DoubleCoins.Ins.Show();
        Do("wait 0.5");
        int coins = Archive.Coin;
        // The bonus is parsed from what LastCoinsText shows, and the video must then pay exactly
        // that amount.
        int bonus = int.Parse(GameObject.Find("LastCoinsText").GetComponent<UnityEngine.UI.Text>().text);
        Do("click DoubleCoinsADButton");
        Do("wait 3");
        Assert.Equal(coins + bonus, Archive.Coin);
    }

    [Fact]
    public void Job18_NewToyReveal_FiveTapsThenTheCardEquipsIt()
    {
        ReadyRound();
        // Skin 12 is given first so the reveal has an owned skin to show. The card's button must
        // then make it the equipped skin.
        Archive.GetBullet(12);
        ToyPanelUI.Show(12);
        for (int i = 0; i < 5; i++) Do("click ToyButton");
        Do("wait 2.5");
        Do("click ChangeCardButton");
        Assert.Equal(12, Archive.Bullet);
    }

    [Fact]
    public void Job19_ShareAScreenshot_GivesCoinsOnceADay()
    {
        ReadyRound();
        Hit();
        ToResult();
        int coins = Archive.Coin;
        Do("click ShareButton");
        Do("wait 0.5");
        Do("click SharePanelShareButton");
        Do("wait 3");
        NativeShare share = UnityEngine.Object.FindObjectOfType<NativeShare>();
        // Shared and LastImage record the share call and the screenshot passed to it. The first
        // share of the day pays 200 coins.
        Assert.Equal(1, share.Shared);
        Assert.NotNull(share.LastImage);
        Assert.Equal(coins + 200, Archive.Coin);

        Do("click ShareButton");
        Do("wait 0.5");
        Do("click SharePanelShareButton");
        Do("wait 3");
        // A second share on the same day still goes out, but the coins stay at the first share's
        // total.
        Assert.Equal(2, share.Shared);
        Assert.Equal(coins + 200, Archive.Coin);
        Do("click ShareButton");
        Do("wait 0.5");
        Do("click SharePanelCloseButton");
        Do("wait 0.5");
        Assert.True(GameObject.Find("SharePanel") == null);
        // Opened again while the dim behind it still fades out, the panel gets its dim back.
        Do("click ShareButton");
        Do("wait 0.5");
        Do("click SharePanelCloseButton");
        // This wait after closing is 0.2 seconds, against the 0.5 seconds above, where the panel
        // was already gone.
        Do("wait 0.2");
        Do("click ShareButton");
        Do("wait 0.5");
        Assert.True(GameObject.Find("SharePanelDim").GetComponent<UnityEngine.UI.Image>().enabled);
    }

    [Fact]
    public void Job20_BrickRules_OpenAndClose()
    {
        ReadyRound();
        Do("wait 1");
        Do("click TutorialButton");
        // Screen prints the rule text with its rich-text size and color tags as stored.
        Assert.Contains("Rule1: <size=30><color=red>Red Brick</color></size>: Need to be filled twice to destroy.", Screen);
        Do("click CloseTutorialButton");
        Assert.DoesNotContain("Rule1", Screen);
    }

    [Fact]
    public void Job21_Recording_TheToggleRecordsTheRoundAndSharesIt()
    {
        ReadyRound();
        // The toggle is clicked before the first hit. Recording must be running after that hit and
        // stopped one second after the result screen, with one sharing prompt shown.
        Do("click RecordToggle");
        Hit();
        Assert.True(Everyplay.IsRecording());
        ToResult();
        Do("wait 1");
        Assert.False(Everyplay.IsRecording());
        Assert.Equal(1, Everyplay.SharingModalShown);
        Assert.Equal(Archive.BestScore, Everyplay.Metadata["score"]);
    }
}
