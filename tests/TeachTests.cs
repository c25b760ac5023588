/*
 * Walks the tutorial scene through its lessons by reading the finger hint objects. Finger finds
 * which lane a hint points at, and FollowTheFinger answers each hint with the key for that lane.
 * The tests then check the lesson number, the captions, the right input count and the scene loaded
 * at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TeachTests : Fresh
{
    /// <summary>The lane the finger hint (of one of the kinds) points at, waiting for it to show; -1 when none shows.</summary>
    int Finger(params string[] kinds)
    {
        // Polls up to 12 times, 0.25 seconds apart, so a hint has about 3 seconds to appear.
        for (int i = 0; i < 12; i++)
        {
            GameObject finger = Engine.AllObjects.FirstOrDefault(g => g.activeInHierarchy && kinds.Any(k => g.name.StartsWith(k)));
            // The lane is the last digit of the object's name, so a name ending in 2 gives lane 2.
            if (finger != null) return finger.name[finger.name.Length - 1] - '0';
            Do("wait 0.25");
        }
        return -1;
    }

    /// <summary>Fires where the finger hint points, with the key of that lane, the given times.</summary>
    void FollowTheFinger(int inputs)
    {
        for (int i = 0; i < inputs; i++)
        {
            int lane = Finger("TapFinger", "SlideFinger");
            if (lane < 0) return;
            // Lanes 0 to 3 map to the keys Q, W, E and R.
            Do("key " + "QWER"[lane]);
            Do("wait 0.6");
        }
    }

    [Fact]
    public void Job07_Tutorial_LessonsFollowTheRightInputsAndTheEndLoadsTheGame()
    {
        Launch();
        Do("click StartButton");
        Assert.Equal("Teach", Engine.LoadedScene);
        Do("wait 3");
        Assert.Contains("TeachCaption: Touch the screen to shoot cubes.", Screen);

        // 6 taps, 4 swipes and 8 more inputs add up to the 18 right inputs counted at the end.
        FollowTheFinger(6);
        Assert.Equal(2, TeachGameProcess.TeachIns.CurntMode);
        Assert.Contains("TeachCaption: Swipe up to fill an entire column.", Screen);
        FollowTheFinger(4);
        Assert.Equal(3, TeachGameProcess.TeachIns.CurntMode);
        Assert.Contains("Red Brick", Screen);
        FollowTheFinger(8);
        Assert.Equal(4, TeachGameProcess.TeachIns.CurntMode);
        Assert.True(TeachGameProcess.TeachIns.s_InOverState);
        Assert.Contains("TeachCaption: Good job! / Now touch anywhere to start a game.", Screen);
        Assert.Equal(18, TeachGameProcess.TeachIns.s_RightInputCount);
        Assert.True(TeachGameProcess.TeachIns.Score >= 18);

        // Key A on the final caption loads the game scene and saves that the tutorial was watched.
        Do("key A");
        Do("wait 1");
        Assert.Equal("Game", Engine.LoadedScene);
        NewRun();
        Assert.True(Archive.HasWatchTeach);
    }

    [Fact]
    public void Tutorial_TouchesAndSlidesFire()
    {
        Launch();
        Do("click TeachButton");
        Do("wait 3");
        for (int i = 0; i < 6; i++)
        {
            // Lanes are 160 wide and the touch lands mid-lane at 80 + 160 × lane, so lane 2 gives
            // x = 400.
            Do("touch " + (80 + 160 * Finger("TapFinger")) + " 500");
            Do("wait 0.6");
        }
        // A slide from y 300 to 600 in the hinted lane counts as the seventh right input.
        Do("slide " + (80 + 160 * Finger("SlideFinger")) + " 300 600");
        Assert.Equal(7, TeachGameProcess.TeachIns.s_RightInputCount);
        Do("wait 1");
        Assert.Equal(30, MapData.Ins.CurntTop);
    }

    [Fact]
    public void Tutorial_LessonButtonsAndPause()
    {
        Launch();
        Do("click TeachButton");
        Do("wait 3");
        Do("click NextLessonButton");
        Assert.Equal(2, TeachGameProcess.TeachIns.CurntMode);
        Do("click NextLessonButton");
        Assert.Equal(3, TeachGameProcess.TeachIns.CurntMode);
        // The next button is gone on lesson 3, and the previous button goes back to lesson 2.
        Assert.True(GameObject.Find("NextLessonButton") == null);
        Do("click PreLessonButton");
        Assert.Equal(2, TeachGameProcess.TeachIns.CurntMode);

        Do("click PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Do("click ResumeButton");
        Assert.Equal(1f, Time.timeScale);
    }
}
