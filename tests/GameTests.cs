/*
 * Plays rounds of the Game scene with the GameFresh helpers and checks the core loop. Hits into
 * holes advance the top row and build combos, score levels, score and energy, and a miss ends the
 * combo and spends the energy. A second test fires by touch and slide instead of lane keys, and
 * expects the same state 3 that the first hit leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameFresh
{
    [Fact]
    public void Job08_PlayARound_HitsFillAndClearRowsForScoreCombosAndEnergy()
    {
        ReadyRound();
        Assert.Contains("GameText: Tap to start", Screen);
        int top = MapData.Ins.CurntTop;
        Hit();
        Assert.Equal(3, State);
        Assert.DoesNotContain("Tap to start", Screen);
        Assert.True(MyGoogleAnalytics.Ins != null);
        // The 30-hit cap ends the loop even if the combo never reaches 8; the assert that follows
        // then fails instead of the test hanging.
        for (int i = 0; i < 30 && ComboData.Ins.ComboCount < 8; i++) Hit();
        Assert.True(ComboData.Ins.ComboCount >= 8);
        Assert.Contains("Combo: " + ComboData.Ins.ComboCount, Screen);
        Do("wait 0.1");
        Assert.True(MapData.Ins.CurntTop >= top + 7);
        // Combos raise the score level; the second level charges the energy and doubles the score.
        for (int i = 0; i < 30 && PowerData.Ins.Power == 0; i++) Hit();
        Assert.Equal(10, PowerData.Ins.Power);
        Assert.Equal(2, ScoreLevel.Ins.CurntScoreLevel);
        int score = GameProcess.Ins.Score;
        Hit();
        Do("wait 0.1");
        Assert.True(GameProcess.Ins.Score > score);
        Assert.Equal(0, (GameProcess.Ins.Score - score) % 2);
        Assert.Contains("Score: " + GameProcess.Ins.Score, Screen);
        Assert.Contains("ScoreLevel: 2", Screen);

        // A miss ends the combo and releases the energy on the rows.
        int power = PowerData.Ins.Power;
        top = MapData.Ins.CurntTop;
        Miss();
        Do("wait 1");
        Assert.Equal(0, ComboData.Ins.ComboCount);
        Assert.True(PowerData.Ins.Power < power);
        Assert.True(MapData.Ins.CurntTop > top);
    }

    [Fact]
    public void Job08_PlayARound_TouchesAndSlidesFire()
    {
        ReadyRound();
        int top = MapData.Ins.CurntTop;
        int lane = System.Array.IndexOf(MapData.Ins.GetLine(top), 0);
        // x = 80 + 160 × lane, so lane 0 is touched at 80 and lane 2 at 400.
        Do("touch " + (80 + 160 * lane) + " 500");
        Do("wait 1");
        Assert.Equal(3, State);
        Assert.True(MapData.Ins.CurntTop > top);

        // Hits until row 0 has at least two empty cells, so the slide has more than one to fill.
        for (int i = 0; i < 30 && MapData.Ins.GetEmptyCount(0) < 2; i++) Hit();
        int empty = MapData.Ins.GetEmptyCount(0);
        top = MapData.Ins.CurntTop;
        Do("slide 80 300 600");
        Do("wait 1");
        // The top only has to move by one less than the empty count taken before the slide; with 2
        // empty cells, a move of 1 passes.
        Assert.True(MapData.Ins.CurntTop >= top + empty - 1);
    }
}
