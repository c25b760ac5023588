/*
 * Covers the robot player, interstitial ads, hard presses, the component test scripts and the
 * leaderboard button. The GameFresh-based tests play the Game scene through ReadyRound and Hit.
 * ComponentTests only launches the Menu scene and drives its objects directly. The ad tests add up
 * the shown counts of InterstitialAd, Chartboost and AppLovin, so a showing by any one network
 * counts once.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MoreGameTests : GameFresh
{
    [Fact]
    public void Job22_RobotPlay_ZXCVStartsItAndPlaysWithoutMissOrScoreAndDFStopsIt()
    {
        ReadyRound();
        for (int i = 0; i < 3; i++) MonsterRoutineManager.Ins.Insert(new[] { 0, 1, 1, 1 });
        // Z, X, C and V sent in one command start the robot; D F later stops it.
        Do("key Z X C V");
        Assert.True(GamerRobot.Ins.IsWorking);
        int top = MapData.Ins.CurntTop, level = 1;
        // Over 300 steps of 0.1 seconds, thirty seconds in all, the top must never move back and
        // the score level never drop. The robot's play must leave the score at 0 while the level
        // rises above 1.
        for (int i = 0; i < 300; i++)
        {
            Do("wait 0.1");
            Assert.True(MapData.Ins.CurntTop >= top, "a box was fed in front of the top");
            Assert.True(ScoreLevel.Ins.CurntScoreLevel >= level, "the score level was reset");
            top = MapData.Ins.CurntTop;
            level = ScoreLevel.Ins.CurntScoreLevel;
        }
        Assert.Equal(3, State);
        Assert.True(level > 1);
        Assert.Equal(0, GameProcess.Ins.Score);
        Do("key D F");
        Assert.False(GamerRobot.Ins.IsWorking);
    }

    [Fact]
    public void Job23_Interstitials_ShownWhenThePointsAddUpButNeverOnceRemoved()
    {
        // With BestScore=10 saved, one round ending at the menu shows exactly one interstitial.
        // When IsBuyInterstitialClean=1 is also saved, none shows from any network, AppLovin
        // included.
        ReadyRound("StartButton", "BestScore=10");
        Hit();
        ToResult();
        Do("click ToMenuButton");
        Assert.Equal(1, InterstitialAd.Shown + Chartboost.InterstitialsShown);

        NewRun();
        ReadyRound("StartButton", "BestScore=10", "IsBuyInterstitialClean=1");
        Hit();
        ToResult();
        Do("click ToMenuButton");
        Assert.Equal(0, InterstitialAd.Shown + Chartboost.InterstitialsShown + AppLovin.InterstitialsShown);
    }

    [Fact]
    public void Interstitials_AFewPointsAreNotEnough()
    {
        ReadyRound("StartButton", "BestScore=10");
        // Two calls with 1 and 0 show nothing and the third shows one, so with these arguments the
        // points needed are 3.
        MyAdsManager.Ins.ShowInterstitialAD(1, 0);
        MyAdsManager.Ins.ShowInterstitialAD(1, 0);
        Assert.Equal(0, InterstitialAd.Shown + Chartboost.InterstitialsShown + AppLovin.InterstitialsShown);
        MyAdsManager.Ins.ShowInterstitialAD(1, 0);
        Assert.Equal(1, InterstitialAd.Shown + Chartboost.InterstitialsShown + AppLovin.InterstitialsShown);

        // With only AppLovin's interstitial at hand, its showing starts the points again too.
        Example.Builder.Set(MyAdsManager.Ins, "interstitial", null);
        ((System.Collections.Generic.HashSet<CBLocation>)typeof(Chartboost).GetField("s_Interstitials", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
        // With the Google interstitial nulled and Chartboost's s_Interstitials set emptied, a call
        // worth 5 shows AppLovin's. The next call, worth 1, shows nothing, so the count stays at
        // 1.
        MyAdsManager.Ins.ShowInterstitialAD(5, 0);
        MyAdsManager.Ins.ShowInterstitialAD(1, 0);
        Assert.Equal(1, AppLovin.InterstitialsShown);
    }

    [Fact]
    public void Job25_3DTouch_AHardPressReleasesTheEnergy()
    {
        ReadyRound();
        // Hits until the energy charges to 10. A press of 1 must leave it there, while a press of
        // 6 releases it and moves the rows forward.
        for (int i = 0; i < 40 && PowerData.Ins.Power == 0; i++) Hit();
        Assert.Equal(10, PowerData.Ins.Power);
        Do("press 1");
        Assert.Equal(10, PowerData.Ins.Power);
        int top = MapData.Ins.CurntTop;
        Do("press 6");
        Do("wait 2");
        Assert.True(PowerData.Ins.Power < 10);
        Assert.True(MapData.Ins.CurntTop > top);
    }
}

public class ComponentTests : Fresh
{
    [Fact]
    public void Job26_Components_RunByTheirTestScripts()
    {
        Launch();
        Do("wait 1");
        // After one second the follow camera must have moved to positive x and y.
        Vector3 camera = GameObject.Find("FollowCamera").transform.position;
        Assert.True(camera.x > 0 && camera.y > 0);

        Vector3 shaken = GameObject.Find("ShakenCamera").transform.localPosition;
        Do("wait 3");
        Do("click ShakeButton");
        Do("wait 0.1");
        Assert.NotEqual(shaken, GameObject.Find("ShakenCamera").transform.localPosition);

        Assert.NotEqual(0f, GameObject.Find("SpinningTanKate0").GetComponent<TanKate>().ChildEulerAngles.z);
        Do("slide 300 500 800");
        Assert.NotEqual(0f, GameObject.Find("WheelScroll").GetComponent<ScrollUpDown>().Angle);
        // The wheel child's z angle must equal the scroll angle wrapped into 0 to 360 by
        // Mathf.Repeat, to one decimal place; a scroll angle of 370 would match a z of 10.
        Assert.Equal(Mathf.Repeat(GameObject.Find("WheelScroll").GetComponent<ScrollUpDown>().Angle, 360f), GameObject.Find("Wheel").GetComponent<TanKate>().ChildEulerAngles.z, 1);
        // Turned while the game is paused, the wheel keeps a real angle after it is let go.
        Time.timeScale = 0;
        Do("slide 300 500 800");
        Time.timeScale = 1;
        Do("wait 0.1");
        // float.IsFinite rejects NaN and infinity, which a slide made while time is paused must
        // not leave behind.
        Assert.True(float.IsFinite(GameObject.Find("WheelScroll").GetComponent<ScrollUpDown>().Angle));

        BMFont number = GameObject.Find("BMFont").GetComponent<BMFont>();
        // For 123 the last image must hold the sprite at index 3 of m_NumberSprite, the units
        // digit.
        number.SetValue(123);
        Sprite[] digits = (Sprite[])Example.Builder.Get(number, "m_NumberSprite");
        UnityEngine.UI.Image[] images = (UnityEngine.UI.Image[])Example.Builder.Get(number, "m_ImageArray");
        Assert.Equal(digits[3], images[images.Length - 1].sprite);

        string started = null;
        // The callback is set before Init. A StartSuccessCallback message sent to the Replay
        // object must then reach it with its string.
        Replayer.startSuccessCallback = m => started = m;
        Replayer.Init();
        GameObject.Find("Replay").SendMessage("StartSuccessCallback", "ok");
        Assert.Equal("ok", started);
    }
}

public class LeaderboardTests : GameFresh
{
    [Fact]
    public void Job06_Leaderboard_TheButtonShowsIt()
    {
        ReadyRound();
        Do("wait 1");
        // One click shows the leaderboard once. After a hit starts play, a second click leaves the
        // count at 1.
        Do("click LeaderboardButton");
        Assert.Equal(1, Social.LeaderboardShown);
        Hit();
        Do("click LeaderboardButton");
        Assert.Equal(1, Social.LeaderboardShown);
    }
}
