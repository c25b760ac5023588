/*
 * Keeps the localized UI text for the whole game in one persistent singleton. In Awake the first
 * instance registers itself as Ins, survives scene loads and makes later copies destroy
 * themselves. It then parses the assigned CSV TextAsset into a grid and picks a language: the
 * device language on the first run, or the saved Archive.Language afterwards.
 * ChangeLanguageWithSystemLanguage maps a SystemLanguage to a grid row, and ChangeLanguage copies
 * fixed columns of that row into the public strings, the bullet names and PowerName. A player's
 * choice goes through SetLanguageByUserSelect, which saves it and raises OnLanguageChange.
 */
using UnityEngine;

public class TextCenter : MonoBehaviour
{

	/// <summary>
	/// Set in the Inspector. Init parses it once into m_LanguageArray, so an unassigned asset
	/// throws there before any language is applied.
	/// </summary>
	public TextAsset m_LanguageCSVFile;
    /// <summary>
    /// Assigned by the first instance's Awake, before Init runs. Scripts reading it earlier,
    /// depending on execution order, get null.
    /// </summary>
    public static TextCenter Ins = null;
    /// <summary>
    /// Static and never reset here, so it outlives scene loads. Once set, every TextCenter created
    /// afterwards destroys its own GameObject in Awake.
    /// </summary>
    private static bool HasTextCenter=false;


	/// <summary>
	/// The first index is the language row: 1 for the fallback, 2 to 11 for the mapped languages.
	/// The second index is a string's slot. ChangeLanguage reads columns 1 to 95 and 97 to 111.
	/// </summary>
	private string[,] m_LanguageArray;

    /// <summary>
    /// It is set true before the switch, so only the default branch, which applies row 1, clears
    /// it. For example, Japanese leaves it true, while English or any unlisted language leaves it
    /// false.
    /// </summary>
    public bool NeedBulletName=false;


    /// <summary>
    /// Raised only by SetLanguageByUserSelect, after the new strings are in place. The language
    /// applied during Awake does not raise it.
    /// </summary>
    public NortaLix.VoidDelegate OnLanguageChange;



	/// <summary>
	/// These defaults are replaced during Awake, because Init always ends in ChangeLanguage. Teach2
	/// and Teach3 are not assigned there, so they keep this English text in every language.
	/// </summary>
	public string Option     ="Option";
	public string Sound      ="Sound";
	public string RestorePurchases ="Restore\nPurchases";
	public string PurchasesRestored ="Purchases restored";
	public string Failed     ="Failed";
	public string RateUs     ="Rate us!";
	public string  Language  ="Language";
    public string  Teach0    ="Touch the screen to shoot cubes.\nFill a hole to elimate an entire row.";
    public string  Teach1    ="Swipe up to fill an entire column.";
    public string  Teach2    ="Swipe up to fill an entire column.";
    public string  Teach3    ="Swipe up to fill an entire column.";
    public string TeachOver  ="Good job!\nNow touch anywhere to start a game.";
	public string TapToStart ="Tap to start";
	public string TopScore   ="Top Score";

    public string WatchMovieToContinue = "Watch movie to continue";
    public string ToContinue = "to continue";

    public string Store = "Store";
    public string RemoveInterstitialAds = "Remove interstitial Ads";
    public string InterstitialRemoved = "Interstitial removed";

    public string ShareVideo = "Share video";
   

    public string GetANewToy = "Get a new toy!";


    /// <summary>
    /// Holds 48 names. ChangeLanguage writes index i from column i + 20, so index 47 comes from
    /// column 67. Shrinking the array makes that method throw IndexOutOfRangeException, and a name
    /// added without its own assignment stays English.
    /// </summary>
    private string[] _Bullet = new string[] { "Normal", 
        "Rainbow", 
        "Uber man", 
        "Bat", 
        "SHIELD", 
        "Hammer", 
        "NULL", 
        "Matrix", 
        "Aliens", 
        "Dollar", 
        "Donut", 
        "Ghost",
        "B-P-G",
        "QI-KONG",
        "Handbag",
        "Spell",
        "Staghound", 
        "BEERBEAR", 
        "Lightsaber(blue)", 
        "Lightsaber(red)", 
        "Outman", 
        "Beanman", 
        "Iron-fist", 
        "Snowball", 
        "Stick", 
        "TAI CHI", 
        "Poker", 
        "Gameboy", 
        "Nuke",
        "Cameras",
        "Fries",
        "Hangover",
        "F-1",
        "Gins",
        "Treasure",
        "Alpacas",
        "Cube Cat",
        "Doge",
        "Football",
        "B-ball",
        "Console N",
        "Console P",
        "Console X",
        "Bro-in-Black",
        "Ninja", 
        "Sushi",
        "Panda",
        "Fighters"
    };

	/// <summary>
	/// Twelve titles. ChangeLanguage overwrites index i in place from column i + 68, so index 11
	/// comes from column 79.
	/// </summary>
	public string[] PowerName ={"Newcomer",
	                            "RisingStar",
								"BrickPro",
								"BrickWarrior",
								"BrickMaster",
								"BrickGeneral",
                                "BrickLord",
                                "BrickKing",
                                "YouBeatTheDeveloper",
                                "Immortal",
                                "KingofBrickKings",
                                "BrickGod"};


    /// <summary>
    /// Rebuilt from column 80 plus a question mark added in code.
    /// </summary>
    public string Continue = "Continue?";

    /// <summary>
    /// Each brick string is rebuilt by wrapping a name column in these rich-text tags and appending
    /// the description four columns later: red 81 and 85, green 82 and 86, black 83 and 87, purple
    /// 84 and 88.
    /// </summary>
    public string GreenBrick = "<size=30><color=green>Green Brick</color></size>: Spawn a random effect after destroyed.";
    public string RedBrick = "<size=30><color=red>Red Brick</color></size>: Need to be filled twice to destroy.";
    public string BlackBrick = "<size=30><color=black>Black Brick</color></size>: Destroy the front row will also destroy the back row.";
    public string PurpleBrick = "<size=30><color=#4D54C3FF>Purple Brick</color></size>: Will leave a hole in its back row when destroyed.";

    public string DoubleCoin = "Double Coins";    
    public string Coin = "Coins";
    public string ExCoin = "Extra Coins";
    public string WatchAdFor = "Watch Ad For";

    public string Energy = "Energy bar charges as you destroy more bricks. It uses the energy to destroy cubes whenever you misses a shot.";
    /// <summary>
    /// Rebuilt with column 95 as the coloured title and column 94 appended right after the closing
    /// tags, with no separator added in code.
    /// </summary>
    public string Combo8 = "<size=30><color=#EA84007F>Combo 8</color></size>: Every 8 combo will give you 1 energy.";

    /// <summary>
    /// Filled from column 97, and column 96 is not read. The %s markers are not String.Format
    /// placeholders, so they stay literal unless the displaying code replaces them.
    /// </summary>
    public string FreeGiftLeftTime = "Free gift in %s hour %s minute";
    public string FreeGift = "Free gift!";
    public string OpenGift = "Open";

    public string MoreGames = "More Games";

    public string AgainExit = "Click again to exit";

    public string RecTutorial = "Click here to record";

    public string Login = "Login";

    public string Notification24 = "Free Gift Available!";

    public string ProMode = "PRO MODE";
    public string UnlockProMode = "Unlock professional mode";
    public string DeadMode = "DEAD MODE";
    public string UnlockDeadMode = "Unlock dead mode";

    public string RandomBullet = "Random";

    public string ToUnlockProMode = "500 points to unlock\nPRO MODE";
    public string ToUnlockDeadMode = "300 points to unlock\nDEAD MODE";

	// Use this for initialization
	void Awake () 
	{
        // When a scene holding a TextCenter loads again, the new copy finds the flag set, destroys
        // itself and returns without touching Ins or reparsing the CSV.
        if (HasTextCenter)
        {
            Destroy(gameObject);
            return;
        }
        
        Ins = this;
		Ins.Init();
        DontDestroyOnLoad(gameObject);

        HasTextCenter=true;
	}


	/// <summary>
	/// The CSV is parsed first because both branches end in ChangeLanguage, which reads the grid.
	/// </summary>
	private void Init()
    {

        m_LanguageArray = CSVTools.SplitCsvGrid (m_LanguageCSVFile.text);

        if (!Archive.HasSetLanguageByArea)
        {
            SetLanguageByArea();
        }
        else {
            LoadUserSetLanguageAtStart();
        }   
        
    }


    /// <summary>
    /// Saves the raw SystemLanguage enum value, not a grid row, and LoadUserSetLanguage casts it
    /// back through the same mapping. For example, a Japanese device saves
    /// (int)SystemLanguage.Japanese, and every later launch maps it to row 4.
    /// </summary>
    void SetLanguageByArea()
    {
        ChangeLanguageWithSystemLanguage(Application.systemLanguage);

        Archive.HasSetLanguageByArea = true;
        Archive.Language=(int)Application.systemLanguage;
    }


    void LoadUserSetLanguageAtStart()
    {
        LoadUserSetLanguage();
    }

    void LoadUserSetLanguage()
    {
        SystemLanguage language = (SystemLanguage)Archive.Language;
        ChangeLanguageWithSystemLanguage(language);
    }



    /// <summary>
    /// languageCode must be a SystemLanguage value cast to int, not a row. For example,
    /// (int)SystemLanguage.French selects row 5, and an unlisted value falls to row 1. The strings
    /// are updated before listeners run.
    /// </summary>
    public void SetLanguageByUserSelect(int languageCode)
    {
        Archive.Language = languageCode;
        LoadUserSetLanguage();

        if (OnLanguageChange != null)
        {
            OnLanguageChange();
        }
    }

    /// <summary>
    /// Returns the internal array itself, so a kept reference shows names from the latest language.
    /// </summary>
    public string[] Bullet
    {
        get
        {
            return _Bullet;
        }
    }


    /// <summary>
    /// Chinese and ChineseSimplified share row 2. English and every unlisted language take row 1.
    /// </summary>
    public void ChangeLanguageWithSystemLanguage(SystemLanguage sysLanguage)
    {
        NeedBulletName = true;
        switch (sysLanguage)
        {
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
                ChangeLanguage(2);
                break;
            case SystemLanguage.ChineseTraditional:
                ChangeLanguage(3);
                break;
            case SystemLanguage.Japanese:
                ChangeLanguage(4);
                break;
            case SystemLanguage.French:
                ChangeLanguage(5);
                break;
            case SystemLanguage.German:
                ChangeLanguage(6);
                break;
            case SystemLanguage.Italian:
                ChangeLanguage(7);
                break;
            case SystemLanguage.Korean:
                ChangeLanguage(8);
                break;
            case SystemLanguage.Portuguese:
                ChangeLanguage(9);
                break;
            case SystemLanguage.Russian:
                ChangeLanguage(10);
                break;
            case SystemLanguage.Spanish:
                ChangeLanguage(11);
                break;
            default:
                ChangeLanguage(1);
                NeedBulletName = false;
                break;
        }
              
    }


	/// <summary>
	/// Nothing checks bounds. A row beyond the grid, or a grid with fewer than 112 columns, throws
	/// partway through, leaving earlier fields in the new language and the rest in the old one. The
	/// mapping never chooses row 0.
	/// </summary>
	public void ChangeLanguage(int languageIndex)
    {

        Debug.Log(languageIndex);
		Teach0       =m_LanguageArray [languageIndex,1];
		Teach1       =m_LanguageArray [languageIndex,2];
		TeachOver    =m_LanguageArray [languageIndex,3];
		TapToStart   =m_LanguageArray [languageIndex,4];
		Option       =m_LanguageArray [languageIndex,5];
	    Sound        =m_LanguageArray [languageIndex,6];
		RestorePurchases =m_LanguageArray [languageIndex,7];
		RateUs       =m_LanguageArray [languageIndex,8];
        Language     =m_LanguageArray[languageIndex, 9];
		PurchasesRestored = m_LanguageArray[languageIndex,10];
		Failed 		 =m_LanguageArray[languageIndex,11];
        TopScore     = m_LanguageArray[languageIndex, 12];

        WatchMovieToContinue = m_LanguageArray[languageIndex, 13];
        ToContinue = m_LanguageArray[languageIndex, 14];

        Store = m_LanguageArray[languageIndex, 15];
        RemoveInterstitialAds = m_LanguageArray[languageIndex, 16];
        InterstitialRemoved = m_LanguageArray[languageIndex, 17];

        ShareVideo = m_LanguageArray[languageIndex, 18];

        GetANewToy = m_LanguageArray[languageIndex, 19];



        _Bullet[0] =m_LanguageArray[languageIndex, 20];
        _Bullet[1] = m_LanguageArray[languageIndex, 21];
        _Bullet[2] = m_LanguageArray[languageIndex, 22];
        _Bullet[3] = m_LanguageArray[languageIndex, 23];
        _Bullet[4] = m_LanguageArray[languageIndex, 24];
        _Bullet[5] = m_LanguageArray[languageIndex, 25];
        _Bullet[6] = m_LanguageArray[languageIndex, 26];
        _Bullet[7] = m_LanguageArray[languageIndex, 27];
        _Bullet[8] = m_LanguageArray[languageIndex, 28];
        _Bullet[9] = m_LanguageArray[languageIndex, 29];
        _Bullet[10] = m_LanguageArray[languageIndex, 30];
        _Bullet[11] = m_LanguageArray[languageIndex, 31];
        _Bullet[12] = m_LanguageArray[languageIndex, 32];
        _Bullet[13] = m_LanguageArray[languageIndex, 33];
        _Bullet[14] = m_LanguageArray[languageIndex, 34];
        _Bullet[15] = m_LanguageArray[languageIndex, 35];
        _Bullet[16] = m_LanguageArray[languageIndex, 36];
        _Bullet[17] = m_LanguageArray[languageIndex, 37];
        _Bullet[18] = m_LanguageArray[languageIndex, 38];
        _Bullet[19] = m_LanguageArray[languageIndex, 39];
        _Bullet[20] = m_LanguageArray[languageIndex, 40];
        _Bullet[21] = m_LanguageArray[languageIndex, 41];
        _Bullet[22] = m_LanguageArray[languageIndex, 42];
        _Bullet[23] = m_LanguageArray[languageIndex, 43];
        _Bullet[24] = m_LanguageArray[languageIndex, 44];
        _Bullet[25] = m_LanguageArray[languageIndex, 45];
        _Bullet[26] = m_LanguageArray[languageIndex, 46];
        _Bullet[27] = m_LanguageArray[languageIndex, 47];
        _Bullet[28] = m_LanguageArray[languageIndex, 48];
        _Bullet[29] = m_LanguageArray[languageIndex, 49];
        _Bullet[30] = m_LanguageArray[languageIndex, 50];
        _Bullet[31] = m_LanguageArray[languageIndex, 51];
        _Bullet[32] = m_LanguageArray[languageIndex, 52];
        _Bullet[33] = m_LanguageArray[languageIndex, 53];
        _Bullet[34] = m_LanguageArray[languageIndex, 54];
        _Bullet[35] = m_LanguageArray[languageIndex, 55];
        _Bullet[36] = m_LanguageArray[languageIndex, 56];
        _Bullet[37] = m_LanguageArray[languageIndex, 57];
        _Bullet[38] = m_LanguageArray[languageIndex, 58];
        _Bullet[39] = m_LanguageArray[languageIndex, 59];
        _Bullet[40] = m_LanguageArray[languageIndex, 60];
        _Bullet[41] = m_LanguageArray[languageIndex, 61];
        _Bullet[42] = m_LanguageArray[languageIndex, 62];
        _Bullet[43] = m_LanguageArray[languageIndex, 63];
        _Bullet[44] = m_LanguageArray[languageIndex, 64];
        _Bullet[45] = m_LanguageArray[languageIndex, 65];
        _Bullet[46] = m_LanguageArray[languageIndex, 66];
        _Bullet[47] = m_LanguageArray[languageIndex, 67];



        PowerName[0] = m_LanguageArray[languageIndex, 68];
        PowerName[1] = m_LanguageArray[languageIndex, 69];
        PowerName[2] = m_LanguageArray[languageIndex, 70];
        PowerName[3] = m_LanguageArray[languageIndex, 71];
        PowerName[4] = m_LanguageArray[languageIndex, 72];
        PowerName[5] = m_LanguageArray[languageIndex, 73];
        PowerName[6] = m_LanguageArray[languageIndex, 74];
        PowerName[7] = m_LanguageArray[languageIndex, 75];
        PowerName[8] = m_LanguageArray[languageIndex, 76];
        PowerName[9] = m_LanguageArray[languageIndex, 77];
        PowerName[10] = m_LanguageArray[languageIndex, 78];
        PowerName[11] = m_LanguageArray[languageIndex, 79];


        Continue = m_LanguageArray[languageIndex, 80]+"?";
        RedBrick = "<size=30><color=red>" + m_LanguageArray[languageIndex, 81] + "</color></size>: " + m_LanguageArray[languageIndex, 85];
        GreenBrick = "<size=30><color=green>" + m_LanguageArray[languageIndex, 82] + "</color></size>: " + m_LanguageArray[languageIndex, 86];
        BlackBrick = "<size=30><color=black>" + m_LanguageArray[languageIndex, 83] + "</color></size>: " + m_LanguageArray[languageIndex, 87];
        PurpleBrick = "<size=30><color=#4D54C3FF>" + m_LanguageArray[languageIndex, 84] + "</color></size>: " + m_LanguageArray[languageIndex, 88];

        DoubleCoin = m_LanguageArray[languageIndex, 89];        
        Coin = m_LanguageArray[languageIndex, 90];
        ExCoin = m_LanguageArray[languageIndex, 91];
        WatchAdFor = m_LanguageArray[languageIndex, 92];


        Energy = m_LanguageArray[languageIndex, 93];
        Combo8 = "<size=30><color=#EA84007F>" + m_LanguageArray[languageIndex, 95] + "</color></size>" + m_LanguageArray[languageIndex, 94];


        FreeGiftLeftTime = m_LanguageArray[languageIndex, 97];
        FreeGift = m_LanguageArray[languageIndex, 98];
        OpenGift = m_LanguageArray[languageIndex,99];

        MoreGames = m_LanguageArray[languageIndex, 100];


        AgainExit = m_LanguageArray[languageIndex, 101];

        RecTutorial = m_LanguageArray[languageIndex, 102];

        Login = m_LanguageArray[languageIndex, 103];

        Notification24 = m_LanguageArray[languageIndex, 104];

        ProMode = m_LanguageArray[languageIndex, 105];
        UnlockProMode = m_LanguageArray[languageIndex, 106];
        RandomBullet = m_LanguageArray[languageIndex, 107];
        DeadMode = m_LanguageArray[languageIndex, 108];
        UnlockDeadMode = m_LanguageArray[languageIndex, 109];

        ToUnlockProMode = m_LanguageArray[languageIndex, 110];
        ToUnlockDeadMode = m_LanguageArray[languageIndex, 111];




    }
}
