/*
 * Checks the Menu scene from a fresh launch. MenuTests covers what the first launch shows and
 * starts. MenuJobTests covers starting each mode, the options with language, sound and music,
 * restoring purchases and signing in. Saved writes keys for the launch to read, and NewRun resets
 * the program's statics over the same PlayerPrefs folder, which is how a saved setting is shown to
 * survive a restart.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    [Fact]
    public void Job01_Launch_StartsServicesAndShowsTheMenuInTheDeviceLanguage()
    {
        // The system language is set before Launch, so the first run takes French. The
        // notification message below is expected in French.
        Application.systemLanguage = SystemLanguage.French;
        Saved("Coin=35", "UnlockProMode=1");
        Launch();
        Do("wait 5");

        Assert.Contains("Option: Options", Screen);
        Assert.Contains("CoinCount: 35", Screen);
        Assert.True(GameObject.Find("ProModeButton") != null);
        // With UnlockProMode=1 saved, the pro-mode button shows and its unlock prompt is gone,
        // while the dead-mode unlock prompt and its text stay.
        Assert.True(GameObject.Find("UnlockProMode") == null);
        Assert.True(GameObject.Find("UnlockDeadMode") != null);
        Assert.DoesNotContain("UnlockProModeText", Screen);
        Assert.Contains("UnlockDeadModeText", Screen);
        Assert.DoesNotContain("PurchasesRestored", Screen);
        // Scheduled is read at indexes 1 and 2. The test expects delays of 24 and 72 hours there,
        // the first with the French free gift message.
        Assert.Equal(new TimeSpan(24, 0, 0), LocalNotification.Scheduled[1].Delay);
        Assert.Equal(new TimeSpan(72, 0, 0), LocalNotification.Scheduled[2].Delay);
        Assert.Equal("Cadeau gratuit disponible !", LocalNotification.Scheduled[1].Message);
        Assert.True(Social.localUser.authenticated);
        Assert.True(IAPDemo.Ins.Enable);
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Bullet>());

        // The next run keeps the language chosen on the first launch.
        NewRun();
        Application.systemLanguage = SystemLanguage.German;
        Launch();
        Do("wait 3");
        // The options panel is opened so that LanguageShow becomes an active text that Screen
        // prints.
        Do("click OptionButton");
        Assert.Contains("Option: Options", Screen);
        Assert.Contains("LanguageShow: French", Screen);
    }
}

public class MenuJobTests : Fresh
{
    [Fact]
    public void Job02_StartAMode_LoadsTheTutorialUntilWatchedThenTheGameInTheChosenMode()
    {
        Launch();
        Do("click StartButton");
        // With HasWatchTeach not saved, the start button loads the Teach scene in GameMode 1.
        Assert.Equal("Teach", Engine.LoadedScene);
        Assert.Equal(1, GameProcess.GameMode);

        // These flags are set on Archive during the run, so the next start loads Game and the mode
        // buttons below can be used.
        Archive.HasWatchTeach = true;
        Archive.UnlockProMode = true;
        Archive.UnlockDeadMode = true;
        Do("click PauseButton");
        Do("click PauseToMenuButton");
        Do("wait 3");
        Do("click StartButton");
        Assert.Equal("Game", Engine.LoadedScene);

        Do("click PauseButton");
        Do("click PauseToMenuButton");
        Do("click ProModeButton");
        Assert.Equal("Game", Engine.LoadedScene);
        // ProModeButton gives GameMode 2 and NewModeButton gives 3. The pause menu's button back
        // to the menu is used between each.
        Assert.Equal(2, GameProcess.GameMode);

        Do("click PauseButton");
        Do("click PauseToMenuButton");
        Do("click NewModeButton");
        Assert.Equal(3, GameProcess.GameMode);

        Do("click PauseButton");
        Do("click PauseToMenuButton");
        Do("click TeachButton");
        Assert.Equal("Teach", Engine.LoadedScene);
    }

    [Fact]
    public void Job03_Options_OpenCloseContactRateAndSwitchLanguageEverywhere()
    {
        Launch();
        Do("wait 3");
        Do("click OptionButton");
        Do("click ContactUsButton");
        Assert.True(GameObject.Find("ContactUs") != null);
        Do("click CloseContactUsButton");
        Do("click RateUsButton");
        // RateRequests counts the rating requests made, so one click must give exactly one.
        Assert.Equal(1, UniRate.Instance.RateRequests);

        Do("click LanguageButton");
        // Picking German closes the language panel and changes at once both the panel texts and
        // TextCenter's strings. It also writes Language as the enum's integer value,
        // tab-separated, to the PlayerPrefs file.
        Do("click LanguageGerman");
        Assert.True(GameObject.Find("LanguagePanel") == null);
        Assert.Contains("Option: Optionen", Screen);
        Assert.Contains("RateUs: Bewerte uns!", Screen);
        Assert.Contains("LanguageShow: German", Screen);
        Assert.Equal("Weiter?", TextCenter.Ins.Continue);
        Assert.Contains("Language\t" + (int)SystemLanguage.German, System.IO.File.ReadAllText(System.IO.Path.Combine(PrefsFolder, "PlayerPrefs.txt")));

        Do("click CloseOptionButton");
        Assert.True(GameObject.Find("OptionPanel") == null);
    }

    [Fact]
    public void Job04_Sound_VoiceIsSavedAndTheMusicStyleCycles()
    {
        Launch();
        Do("wait 3");
        Do("click OptionButton");
        Do("click SoundButton");
        // One click turns the voice off. After NewRun the value is loaded from the same file and
        // is still false.
        Assert.False(Archive.Voice);
        NewRun();
        Assert.False(Archive.Voice);

        Launch();
        Do("wait 3");
        Do("click OptionButton");
        Do("click MusicButton");
        // The first click must bring Style1 without Gunnc. After three clicks Gunnc must show and
        // Style2 be gone.
        Assert.True(GameObject.Find("Style1") != null && GameObject.Find("Gunnc") == null);
        Do("click MusicButton");
        Do("click MusicButton");
        Assert.True(GameObject.Find("Gunnc") != null && GameObject.Find("Style2") == null);
    }

    [Fact]
    public void Job05_RestorePurchases_AnswersTheWaitPanel()
    {
        Launch();
        Do("wait 3");
        Do("click OptionButton");
        Do("click RestorePurchasesButton");
        // The restore answers at once, so the result text is on screen without any wait.
        Assert.Contains("PurchasesRestoredText: Purchases restored", Screen);
        Do("click ClosePurchasesRestoredButton");
        Assert.True(GameObject.Find("PurchasesRestoredPanel") == null);
    }

    [Fact]
    public void Job06_SignIn_HidesTheLoginRow()
    {
        Launch();
        Do("wait 3");
        // The login row shows until the button signs the local user in.
        Assert.True(GameObject.Find("LoginRow") != null);
        Do("click LoginButton");
        Assert.True(GameObject.Find("LoginRow") == null);
        Assert.True(Social.localUser.authenticated);
    }
}
