/*
 * Checks that the archive writes its values to PlayerPrefs.txt in the prefs folder as
 * tab-separated name and value lines and reads them back after NewRun, including owned skins, mode
 * flags and what ResetArchive clears.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveDataTests : Fresh
{
    [Fact]
    public void Job24_SaveData_ArchiveKeepsScoresCoinsSkinsAndFlagsAcrossRuns()
    {
        // Reading first means the writes below follow a loaded archive, unlike the write-first
        // case later on.
        int unused = Archive.BestScore;
        Archive.NewBest(321);
        Archive.Coin = 57;
        Archive.GetBullet(33);
        Archive.UnlockProMode = true;

        string file = File.ReadAllText(Path.Combine(PrefsFolder, "PlayerPrefs.txt"));
        Assert.Contains("BestScore\t321", file);
        Assert.Contains("Coin\t57", file);

        NewRun();
        Assert.Equal(321, Archive.BestScore);
        Assert.Equal(57, Archive.Coin);
        Assert.True(Archive.BulletThatIHave[33]);
        Assert.False(Archive.BulletThatIHave[32]);
        Assert.True(Archive.UnlockProMode);
        Assert.False(Archive.UnlockDeadMode);

        // A write or a reset that comes before any read keeps what it sets and what it leaves.
        NewRun();
        Archive.Voice = false;
        NewRun();
        Assert.False(Archive.Voice);
        NewRun();
        // Reset clears owned skins and coins, while the voice setting stays off and professional
        // mode stays unlocked in the next run.
        Archive.ResetArchive();
        Assert.False(Archive.BulletThatIHave[33]);
        Archive.GetBullet(33);
        Archive.ResetArchive();
        Assert.False(Archive.BulletThatIHave[33]);
        NewRun();
        Assert.Equal(0, Archive.Coin);
        Assert.False(Archive.Voice);
        Assert.True(Archive.UnlockProMode);
    }
}
