/*
 * Drives the game scene through scripted input to check the death, continue, result, unlock and
 * pause flows. Each test starts a round with ReadyRound and then uses Hit, Die and ToResult along
 * with Do commands for clicks, keys, waits and focus changes. It reads back State, the Screen
 * text, the Archive save values and the loaded scene. NewRun starts over with the saved data kept.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameFresh
{
    [Fact]
    public void Job09_DeathAndContinue_PayCoinsToReviveThenTheNextDeathEndsTheRound()
    {
        ReadyRound();
        Hit();
        Die();
        // After the first death the round waits in state 4 with the continue offer shown, and with
        // no coin revivals yet the price is 0.
        Assert.Equal(4, State);
        Assert.Contains("ContinueTitle: Continue?", Screen);
        Assert.Contains("OneUPPrice: 0", Screen);
        // Paying counts one coin revival, and the loop then allows up to 20 × 0.25 = 5 seconds to
        // reach state 6.
        Do("click OneUPButton");
        Assert.Equal(1, Archive.CoinRebornCount);
        for (int i = 0; i < 20 && State != 6; i++) Do("wait 0.25");
        Assert.Equal(6, State);
        // After a revival a hit moves to state 7, and the next death leads after 2 seconds
        // straight to result state 8 with no second offer.
        Hit();
        Assert.Equal(7, State);
        Die();
        Do("wait 2");
        Assert.Equal(8, State);
    }

    [Fact]
    public void Job09_DeathAndContinue_WatchAVideoToRevive()
    {
        ReadyRound();
        Hit();
        Die();
        // Choosing the video goes to state 5 and marks the video revival as used.
        Do("click ADContinueButton");
        Assert.Equal(5, State);
        Assert.True(Archive.HasWatchReborn);
    }

    [Fact]
    public void Continue_PriceStepsBy40UpTo200AndNeedsTheCoins()
    {
        // The price is 40 per earlier coin revival: 2 earlier revivals give 80, so 100 coins drop
        // to 20 and the count rises to 3.
        ReadyRound("StartButton", "CoinRebornCount=2", "Coin=100");
        Hit();
        Die();
        Assert.Contains("OneUPPrice: 80", Screen);
        Do("click OneUPButton");
        Assert.Equal(20, Archive.Coin);
        Assert.Equal(3, Archive.CoinRebornCount);

        NewRun();
        // With 9 earlier revivals, 9 × 40 = 360 is capped to 200, and 150 coins are too few, so
        // the click leaves state 4 and the coins unchanged.
        ReadyRound("StartButton", "CoinRebornCount=9", "Coin=150");
        Hit();
        Die();
        Assert.Contains("OneUPPrice: 200", Screen);
        Do("click OneUPButton");
        Assert.Equal(4, State);
        Assert.Equal(150, Archive.Coin);
    }

    [Fact]
    public void Job10_ResultScreen_DeclineKeepsTheBestScoreAndRestartsOrLeaves()
    {
        ReadyRound();
        for (int i = 0; i < 6; i++) Hit();
        int score = GameProcess.Ins.Score;
        Assert.True(score > 0);
        // Reaching the result stores the score as best, and the last entry reported to the best
        // score board must equal it.
        ToResult();
        Assert.Equal(8, State);
        Assert.Equal(score, Archive.BestScore);
        Assert.Contains("TopScoreText: Top Score " + score, Screen);
        Assert.Contains(GameCenterManager.BEST_SCORE_BOARD, Social.Scores.Keys);
        Assert.Equal(score, Social.Scores[GameCenterManager.BEST_SCORE_BOARD].Last());

        // Reset drops below state 3 with the score cleared and is back in state 2 after 3 seconds,
        // and key A on the result screen restarts the same way.
        Do("click ResetButton");
        Assert.True(State < 3);
        Assert.Equal(0, GameProcess.Ins.Score);
        Do("wait 3");
        Assert.Equal(2, State);

        Hit();
        ToResult();
        Do("key A");
        Assert.True(State < 3);
        Assert.Equal(0, GameProcess.Ins.Score);
        Do("wait 3");
        Hit();
        ToResult();
        Do("click ToMenuButton");
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    [Fact]
    public void Result_BackKeyLeavesToTheMenuOnAndroid()
    {
        // The back key is only read with the platform set to Android.
        Application.platform = RuntimePlatform.Android;
        ReadyRound();
        Hit();
        ToResult();
        // The back key closes the panels shown after the round first.
        for (int i = 0; i < 4 && Engine.LoadedScene == "Game"; i++) Do("key Escape");
        Assert.Equal("Menu", Engine.LoadedScene);
    }

    [Fact]
    public void Result_RestartIsRefusedOutsideTheResultScreen()
    {
        ReadyRound();
        Hit();
        // Key A during play must not restart: the state stays 3 and the current top is not pulled
        // back.
        int top = MapData.Ins.CurntTop;
        Do("key A");
        Assert.Equal(3, State);
        Assert.True(MapData.Ins.CurntTop >= top);
    }

    [Fact]
    public void Result_ModesUnlockAt300And500()
    {
        ReadyRound();
        Hit();
        // Hits repeat, at most 400 times, until the score reaches 300, and it must stay under 500
        // so only dead mode unlocks.
        for (int i = 0; i < 400 && GameProcess.Ins.Score < 300; i++) Hit();
        Assert.True(GameProcess.Ins.Score >= 300);
        Assert.True(GameProcess.Ins.Score < 500);
        ToResult();
        Assert.True(Archive.UnlockDeadMode);
        Assert.False(Archive.UnlockProMode);
        Assert.Contains("UnlockText: Unlock dead mode", Screen);
        Do("click UnlockOkButton");

        Do("click ResetButton");
        Do("wait 3");
        Hit();
        // A second round past 500 unlocks professional mode and sets the game mode to 2.
        for (int i = 0; i < 400 && GameProcess.Ins.Score < 500; i++) Hit();
        ToResult();
        Assert.True(Archive.UnlockProMode);
        Assert.Equal(2, GameProcess.GameMode);
        Assert.Contains("UnlockText: Unlock professional mode", Screen);
    }

    [Fact]
    public void Job11_Pause_StopsTimeResumesAndLeaves()
    {
        Application.platform = RuntimePlatform.Android;
        ReadyRound();
        Hit();
        Do("click PauseButton");
        // A time scale of 0 holds the top wall still, so its z position is the same after a second
        // of waiting.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("PauseMenu") != null);
        float wall = TopWall.Position.z;
        Do("wait 1");
        Assert.Equal(wall, TopWall.Position.z);
        Do("click ResumeButton");
        Assert.Equal(1f, Time.timeScale);

        Do("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Do("key Escape");
        Assert.Equal(1f, Time.timeScale);

        // Losing focus also pauses, and leaving through the pause menu sets the time scale back to
        // 1.
        Do("focus off");
        Assert.Equal(0f, Time.timeScale);
        Do("click PauseToMenuButton");
        Assert.Equal("Menu", Engine.LoadedScene);
        Assert.Equal(1f, Time.timeScale);
    }
}
