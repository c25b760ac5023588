/*
 * Reports gameplay, purchase and tutorial events to the Umeng analytics SDK through one instance
 * reached by the static Ins. Awake keeps the first instance alive across scene loads and destroys
 * any later copy. Start registers the SDK and increments Archive.NotBreakPlayDay once per new day.
 * Other game code calls the public methods at event points: plain events go through
 * Analytics.Event, while level start and finish, payments, coin spending and the user level go
 * through GA. Level names depend on GameProcess.GameMode, with mode 3 reported as Level2 and every
 * other mode as Level1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Umeng;

public class MyUmengManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; a later copy finds it non-null and destroys itself.
    /// </summary>
    public static MyUmengManager Ins = null;
    /// <summary>
    /// Set true in Start once the SDK call returns; nothing in this class reads it.
    /// </summary>
    public static bool hasInit;
    /// <summary>
    /// Pairs StartTutorialLevel with FinishTutorialLevel, so a finish is reported only after a
    /// start and at most once per start.
    /// </summary>
    private bool hasStartTutorial = false;

	private void Awake()
	{
       
        if(Ins!=null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }

		Ins = this;
		// Keeps this object through scene loads, so the tutorial flag set in one scene is still
		// there when the next scene reports.
		DontDestroyOnLoad(this);
	}

    private void Start()
    {
        Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Google Play");

        hasInit = true;
        // Counts a play day at most once per day: only when the saved day-of-year differs from
        // today's, after which today is stored.
        if(Archive.PreSaveDay != GetCurrentDate())
        {
            Archive.NotBreakPlayDay++;
            Archive.PreSaveDay = GetCurrentDate();
        }
    }

    public void GameStart()
    {
        // The level start is reported before the start event, and both choose by mode the same
        // way.
        StartLevel();
        if(GameProcess.GameMode == 3)
        {
            Analytics.Event("NewModeStart");
        }
        else
        {
            Analytics.Event("GameStart");
        }
        
    }

    public void GameContinue()
    {
        Analytics.Event("GameContinue");
    }

    public void CoinContinue()
    {
        Analytics.Event("CoinContinue");
    }

    public void ADContinue()
    {
        Analytics.Event("ADContinue");
    }

    public void StorePanelShow()
    {
        Analytics.Event("StoreShow");
    }

    public void BulletSelectShow()
    {
        Analytics.Event("BulletSelect");
    }

    public void ShowDoubleCoins()
    {
        Analytics.Event("ShowDoubleCoins");
    }

    public void ClickDoubleCoins()
    {
        Analytics.Event("ClickDoubleCoins");
    }

    public void ShowNativeSharePanel()
    {
        Analytics.Event("ShowShare");
    }

    public void StartTutorial()
    {
        Analytics.Event("StartTutorial");
    }

    public void FinishTutorial()
    {
        Analytics.Event("FinishTutorial");
    }

    public void BeginWithSlowSpeed()
    {
        Analytics.Event("BeginWithSlowSpeed");
    }

    public void BreakWithSlowSpeed()
    {
        Analytics.Event("BreakWithSlowSpeed");
    }

    public void ClickADCoins()
    {
        Analytics.Event("ClickADCoins");
    }

    public void CoinPackageBuy(int index)
    {
        // Maps the package index to the values sent; indices outside 1 to 4 report nothing. For
        // example, index 3 calls GA.Pay with 4 and 4000.
        switch(index)
        {
            case 1:
                GA.Pay(1, GA.PaySource.AppStore, 800);
                break;
            case 2:
                GA.Pay(2, GA.PaySource.AppStore, 1800);
                break;
            case 3:
                GA.Pay(4, GA.PaySource.AppStore, 4000);
                break;
            case 4:
                GA.Pay(8, GA.PaySource.AppStore, 9000);
                break;
        }
    }

    public void BulletBuy()
    {
        
        // Item form of GA.Pay, with item name and quantity 1 before the last value.
        GA.Pay(1, GA.PaySource.AppStore, "Bullet", 1, 800);
    }

    public void RemoveInterstitialBuy()
    {

        GA.Pay(1, GA.PaySource.AppStore, "RemoveAD", 1, 800);
    }

    public void EntryGiftBuy()
    {
        GA.Pay(1, GA.PaySource.AppStore, "BuyGift", 1, 2000);
    }

    public void BuyBulletWithCoins(int price)
    {
        // Records spending of in-game coins, with the caller supplying the price.
        GA.Buy("Bullet",1,price);
    }

    public void ContinueWithCoins(int price)
    {
        GA.Buy("Continue", 1, price);
    }

    public void StartLevel()
    {
        if(GameProcess.GameMode == 3)
        {
            GA.StartLevel("Level2");
        }
        else
        {
            GA.StartLevel("Level1");
        }
    }

    public void FinishLevel()
    {
        // Mode 3 also sends its score along with a ScoreLevel bucket from GetScoreLevel; other
        // modes send only GameEnd.
        if (GameProcess.GameMode == 3)
        {
            GA.FinishLevel("Level2");
            Dictionary<string,string> dic = new Dictionary<string, string>();
            // Concatenating with an empty string turns the int into the string the dictionary
            // needs.
            dic["ScoreLevel"] = "" + GetScoreLevel(GameProcess.Ins.Score);
            Analytics.Event("NewModeScore",dic, GameProcess.Ins.Score);
        }
        else
        {
            GA.FinishLevel("Level1");
            Analytics.Event("GameEnd");
        }

        // Checked on every level finish, whatever the mode: records an event whenever MyAdsManager
        // reports no cached video at that moment.
        if (MyAdsManager.Ins.HasCacheVideo() == false)
        {
            Analytics.Event("NoVideoAds");
        }
    }

    public void StartTutorialLevel()
    {
        GA.StartLevel("TutorialLevel");
        StartTutorial();
        hasStartTutorial = true;
    }

    public void FinishTutorialLevel()
    {
        if (hasStartTutorial)
        {
            GA.FinishLevel("TutorialLevel");
            FinishTutorial();
            hasStartTutorial = false;
        }
    }

    public void UpdatePlayerLevel(int score)
    {
        // Same piecewise scale as GetScoreLevel: 50 points per level below 500, 100 per level up
        // to 1500, then 500 per level. For example, 1200 gives 10 + 700/100 = 17.
        int level = 0;
        if (score < 500)
        {
            level = score / 50;
        }
        else if (score < 1500)
        {
            level = 10 + (score - 500) / 100;
        }
        else
        {
            level = 20 + (score - 1500) / 500;
        }
        GA.SetUserLevel(level);
    }

    /// <summary>
    /// 输出等级格式：
    ///if score < 500
    ///playerLevel = score/50
    ///else if score < 1500
    ///playerLevel = 10 + ( score - 500)/100
    ///else
    ///playerLevel = 20 + ( score - 1500 ) / 500
    /// </summary>
    public int GetScoreLevel(int score)
    {
        int level = 0;
        if (score < 500)
        {
            // Integer division truncates, so 499 gives 9 and 500 starts at 10. A negative score
            // gives 0 or a negative level.
            level = score / 50;
        }
        else if (score < 1500)
        {
            level = 10 + (score - 500) / 100;
        }
        else
        {
            // For example, 2600 gives 20 + 1100/500 = 22.
            level = 20 + (score - 1500) / 500;
        }
        return level;
    }

    public int GetUserLevel()
    {
        int level = 0;
        // Same scale, applied to the stored best score instead of a passed value.
        if (Archive.BestScore < 500)
        {
            level = Archive.BestScore / 50;
        }
        else if (Archive.BestScore < 1500)
        {
            level = 10 + (Archive.BestScore - 500) / 100;
        }
        else
        {
            level = 20 + (Archive.BestScore - 1500) / 500;
        }
        return level;
    }

    public int GetCurrentDate()
    {
        // Day of the year, 1 to 366, in local time.
        return DateTime.Now.DayOfYear;
    }
}
