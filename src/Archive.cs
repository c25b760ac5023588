/*
 * Keeps the game's progress, settings and one-time flags in PlayerPrefs, behind static properties
 * that cache each value in memory. Load reads every key at once with per-key defaults and ends
 * with Save, so those defaults are written back. Save writes every cached field except the two
 * play-streak counters. Most setters load first and then save the whole set, while Coin, the
 * play-streak counters and PreSaveDay write only their own keys. Owned bullets are packed into two
 * 31-bit masks, which BulletThatIHave unpacks into a bool array on first read.
 */
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Local save data on PlayerPrefs. A field at -1, null or empty means "not loaded yet", and the
/// first read of any such property, or a write that saves the whole archive, runs Load first,
/// which fills every field. Because -1 is the sentinel, a stored value must never be -1, or the
/// next read reloads and overwrites it.
/// </summary>
public static class Archive {
	private static int _BestScore = -1;
	private static int _NewModeBestScore = -1;
	private static bool? _Voice = null;
	private static int _Bullet = -1;
	private static int _Coin = -1;
	/// <summary>
	/// Packed ownership masks: bit i of the first holds bullet i for 0–30, and bit i of the second
	/// holds bullet 31+i. GetBullet only ever sets bits 0–30.
	/// </summary>
	private static int _int32_BulletThatIHave_0 = -1;
	private static int _int32_BulletThatIHave_1 = -1;
	/// <summary>
	/// Unpacked copy built from the masks on first read; GetBullet keeps it and the masks in step.
	/// </summary>
	private static bool[] _BulletThatIHave = null;
	private static int _HasWatchTeach = -1;
	private static bool? _IsBuyADClean = null;
	private static int _CoinRebornCount = -1;
	private static int _BulletBuyCount = -1;
	private static int _IsBuyInterstitialClean = -1;
	private static int _HasWatchReborn = -1;
	private static int _HasWatchBulletSelectPanel = -1;
	private static int _HasSetLanguageByArea = -1;
	private static int _Language = -1;
	/// <summary>
	/// Day stamp of the first launch, encoded as year * 1000 + day of year.
	/// </summary>
	private static int _FirstLaunchTime = -1;
	private static int _CubeTutorial = -1;
	private static string _LastFreeGiftGetTime = string.Empty;
	private static int _FreeGiftGetCount = -1;
	private static int _HasBuyEntryGift = -1;
	private static int _HasShowRecTutorial = -1;
	private static int _HasTrackFirstLaunch = -1;
	private static int _HasSetNotification = -1;
	private static int _UnlockProMode = -1;
	private static int _UnlockDeadMode = -1;
	private static int _HasGetShareCoins = -1;
	private static string _LastShareTime = string.Empty;
	private static int _NotBreakPlayTime = -1;
	private static int _NotBreakPlayDay = -1;


	public static int BestScore {
		get {
			if (_BestScore == -1) {
				Load ();
			}
			return _BestScore;
		}
	}
	/// <summary>
	/// Stores and reports a new best only when the best score has already been loaded this session;
	/// otherwise it returns without saving. Storing a new best also zeroes both play-streak
	/// counters.
	/// </summary>
	public static void NewBest (int bestScore) {
		if (_BestScore == -1) {
			return;
		}
		_BestScore = bestScore;
		Save ();
		ClearNotBreakPlay ();
		GameCenterManager.Ins.ReportScore (_BestScore);
	}
	public static int NewModeBestScore {
		get {
			if (_NewModeBestScore == -1) {
				Load ();
			}
			return _NewModeBestScore;
		}
	}
	public static void NewModeNewBest (int bestScore) {
		if (_NewModeBestScore == -1) {
			return;
		}
		_NewModeBestScore = bestScore;
		Save ();
		GameCenterManager.Ins.ReportNewModeScore (_NewModeBestScore);
	}
	/// <summary>
	/// Saved as the bool's text form, which Load reads back with bool.Parse; it defaults to true.
	/// </summary>
	public static bool Voice {
		get {
			if (_Voice == null) {
				Load ();
			}
			return (bool)_Voice;
		}
		set {
			// Loading before a write matters because Save writes every field: without it,
			// sentinels would overwrite stored values, and casting the still-null bools would
			// throw.
			if (_Voice == null) Load ();
			_Voice = value;
			Save ();
		}

	}
	public static int Bullet {
		get {
			if (_Bullet == -1) {
				Load ();
			}
			return _Bullet;
		}
		set {
			if (_Bullet == -1) Load ();
			_Bullet = value;
			Save ();
		}
	}
	public static int Coin {
		get {
			if (_Coin == -1) {
				Load ();
			}
			return _Coin;
		}
		set {
			// Unlike most setters, this neither loads first nor calls Save; it writes only the
			// Coin key.
			_Coin = value;
			SaveCoin ();
		}
	}
	public static bool[] BulletThatIHave {
		get {
			if (_BulletThatIHave == null) {
				Load ();
				// Rebuilt from the masks Load just read; 62 slots take 31 bits from each mask.
				_BulletThatIHave = new bool[62];
				for (int i = 0 ; i < _BulletThatIHave.Length ; i++) {
					int bit = 0;
					if (i <= 30) {
						// Shifting the wanted bit to position 0 and taking % 2 reads it: a first
						// mask of 5 (binary 101) marks bullets 0 and 2 as owned, and the default
						// of 1 owns only bullet 0.
						bit = (_int32_BulletThatIHave_0 >> i) % 2;
					}
					else {
						// Index 33 reads bit 2 of the second mask.
						bit = (_int32_BulletThatIHave_1 >> (i - 31)) % 2;
					}
					if (bit == 0) {
						_BulletThatIHave [i] = false;
					}
					else {
						_BulletThatIHave [i] = true;
					}
				}
			}
			return _BulletThatIHave;
		}
	}
	public static void GetBullet (int index) {
		// Reading through the property unpacks the array if needed, and an owned bullet returns
		// early, so no bit is ever added twice. An index outside 0–61 throws here.
		if (BulletThatIHave [index]) return;
		_BulletThatIHave [index] = true;
		if (index <= 30) {
			// Adding equals setting the bit, because the early return guarantees it was clear.
			_int32_BulletThatIHave_0 += 1 << (index & 31);
		}
		else {
			// Index 33 adds 1 << 2 = 4 to the second mask.
			_int32_BulletThatIHave_1 += 1 << ((index - 31) & 31);
		}
		Save ();
	}
	public static bool HasWatchTeach {
		get {
			if (_HasWatchTeach == -1) {
				Load ();
			}
			if (_HasWatchTeach == 0) {
				return false;
			}
			return true;
		}
		set {
			if (_HasWatchTeach == -1) Load ();
			// Only true is stored; assigning false neither changes the flag nor saves.
			if (value) {
				_HasWatchTeach = 1;
				Save ();
			}
		}
	}
	public static bool IsBuyADClean {
		get {
			if (_IsBuyADClean == null) {
				Load ();
			}
			return (bool)_IsBuyADClean;
		}
		set {
			if (_IsBuyADClean == null) Load ();
			_IsBuyADClean = value;
			Save ();
		}
	}
	public static int CoinRebornCount {
		get {
			if (_CoinRebornCount == -1) {
				Load ();
			}
			return _CoinRebornCount;
		}
		set {
			if (_CoinRebornCount == -1) Load ();
			_CoinRebornCount = value;
			Save ();
		}
	}
	public static int BulletBuyCount {
		get {
			if (_BulletBuyCount == -1) {
				Load ();
			}
			return _BulletBuyCount;
		}
		set {
			if (_BulletBuyCount == -1) Load ();
			_BulletBuyCount = value;
			Save ();
		}
	}
	public static bool IsBuyInterstitialClean {
		get {
			if (_IsBuyInterstitialClean == -1) {
				Load ();
			}
			return _IsBuyInterstitialClean == 1;
		}
		set {
			if (_IsBuyInterstitialClean == -1) Load ();
			// As with the other one-way flags below, false leaves the value unchanged, though the
			// archive is still saved.
			if (value) {
				_IsBuyInterstitialClean = 1;
			}
			Save ();
		}
	}
	public static bool HasWatchReborn {
		get {
			if (_HasWatchReborn == -1) {
				Load ();
			}
			return _HasWatchReborn == 1;
		}
		set {
			if (_HasWatchReborn == -1) Load ();
			if (value) {
				_HasWatchReborn = 1;
			}
			Save ();
		}
	}
	public static bool HasWatchBulletSelectPanel {
		get {
			if (_HasWatchBulletSelectPanel == -1) {
				Load ();
			}
			return _HasWatchBulletSelectPanel == 1;
		}
		set {
			if (_HasWatchBulletSelectPanel == -1) Load ();
			if (value) {
				_HasWatchBulletSelectPanel = 1;
			}
			Save ();
		}
	}
	public static bool HasSetLanguageByArea {
		get {
			if (_HasSetLanguageByArea == -1) {
				Load ();
			}
			return _HasSetLanguageByArea == 1;
		}
		set {
			if (_HasSetLanguageByArea == -1) Load ();
			if (value) {
				_HasSetLanguageByArea = 1;
			}
			Save ();
		}
	}
	public static int Language {
		get {
			if (_Language == -1) {
				Load ();
			}
			return _Language;
		}
		set {
			if (_Language == -1) Load ();
			_Language = value;
			Save ();
		}
	}
	public static int FirstLaunchTime {
		get {
			if (_FirstLaunchTime == -1) {
				Load ();
			}
			return _FirstLaunchTime;
		}
	}
	public static bool CubeTutorial {
		get {
			if (_CubeTutorial == -1) {
				Load ();
			}
			return _CubeTutorial == 1;
		}
		set {
			if (_CubeTutorial == -1) Load ();
			// This flag stores both values, so it can be switched off again.
			_CubeTutorial = value ? 1 : 0;
			Save ();
		}
	}
	public static string LastFreeGiftGetTime {
		get {
			if (_LastFreeGiftGetTime == string.Empty) {
				Load ();
			}
			return _LastFreeGiftGetTime;
		}
		set {
			if (_LastFreeGiftGetTime == string.Empty) Load ();
			_LastFreeGiftGetTime = value;
			Save ();
		}
	}
	public static int FreeGiftGetCount {
		get {
			if (_FreeGiftGetCount == -1) {
				Load ();
			}
			return _FreeGiftGetCount;
		}
		set {
			if (_FreeGiftGetCount == -1) Load ();
			_FreeGiftGetCount = value;
			Save ();
		}
	}
	public static bool HasBuyEntryGift {
		get {
			if (_HasBuyEntryGift == -1) {
				Load ();
			}
			return _HasBuyEntryGift == 1;
		}
		set {
			if (_HasBuyEntryGift == -1) Load ();
			if (value) {
				_HasBuyEntryGift = 1;
			}
			Save ();
		}
	}
	public static bool HasShowRecTutorial {
		get {
			if (_HasShowRecTutorial == -1) {
				Load ();
			}
			return _HasShowRecTutorial == 1;
		}
		set {
			if (_HasShowRecTutorial == -1) Load ();
			if (value) {
				_HasShowRecTutorial = 1;
			}
			Save ();
		}
	}
	public static bool HasTrackFirstLaunch {
		get {
			if (_HasTrackFirstLaunch == -1) {
				Load ();
			}
			return _HasTrackFirstLaunch == 1;
		}
		set {
			if (_HasTrackFirstLaunch == -1) Load ();
			if (value) {
				_HasTrackFirstLaunch = 1;
			}
			Save ();
		}
	}
	public static bool HasSetNotification {
		get {
			if (_HasSetNotification == -1) {
				Load ();
			}
			return _HasSetNotification == 1;
		}
		set {
			if (_HasSetNotification == -1) Load ();
			if (value) {
				_HasSetNotification = 1;
			}
			Save ();
		}
	}
	public static bool UnlockProMode {
		get {
			if (_UnlockProMode == -1) {
				Load ();
			}
			return _UnlockProMode == 1;
		}
		set {
			if (_UnlockProMode == -1) Load ();
			if (value) {
				_UnlockProMode = 1;
			}
			Save ();
		}
	}
	public static bool UnlockDeadMode {
		get {
			if (_UnlockDeadMode == -1) {
				Load ();
			}
			return _UnlockDeadMode == 1;
		}
		set {
			if (_UnlockDeadMode == -1) Load ();
			if (value) {
				_UnlockDeadMode = 1;
			}
			Save ();
		}
	}
	public static bool HasGetShareCoins {
		get {
			if (_HasGetShareCoins == -1) {
				Load ();
			}
			// True once five shares are counted, or while under 24 hours have passed since the
			// stored share time. With the default minimum time the span is huge, so a fresh
			// archive returns false. The invariant culture matches the one Load uses to write its
			// defaults.
			return _HasGetShareCoins >= 5 || (DateTime.Now - DateTime.Parse (_LastShareTime , CultureInfo.InvariantCulture)).TotalHours < 24;
		}
	}
	public static void AddShareTimes () {
		// Loads first, so the increment starts from the stored count rather than from the -1
		// sentinel.
		if (_HasGetShareCoins == -1) Load ();
		_HasGetShareCoins++;
		Save ();
	}
	public static string LastShareTime {
		get {
			if (_LastShareTime == string.Empty) {
				Load ();
			}
			return _LastShareTime;
		}
		set {
			if (_LastShareTime == string.Empty) Load ();
			_LastShareTime = value;
			Save ();
		}
	}

	public static void Load () {
		// Reads every key with its first-launch default and replaces all cached values.
		_BestScore = PlayerPrefs.GetInt ("BestScore" , 0);
		_NewModeBestScore = PlayerPrefs.GetInt ("NewModeBestScore" , 0);
		_Voice = bool.Parse (PlayerPrefs.GetString ("Voice" , true.ToString ()));
		_Bullet = PlayerPrefs.GetInt ("Bullet" , 0);
		_Coin = PlayerPrefs.GetInt ("Coin" , 0);
		_int32_BulletThatIHave_0 = PlayerPrefs.GetInt ("BulletThatIHave0" , 1);
		_int32_BulletThatIHave_1 = PlayerPrefs.GetInt ("BulletThatIHave1" , 0);
		_IsBuyADClean = bool.Parse (PlayerPrefs.GetString ("IsBuyADClean" , false.ToString ()));
		_CoinRebornCount = PlayerPrefs.GetInt ("CoinRebornCount" , 0);
		_BulletBuyCount = PlayerPrefs.GetInt ("BulletBuyCount" , 0);
		_HasWatchTeach = PlayerPrefs.GetInt ("HasWatchTeach" , 0);
		_IsBuyInterstitialClean = PlayerPrefs.GetInt ("IsBuyInterstitialClean" , 0);
		_HasWatchReborn = PlayerPrefs.GetInt ("HasWatchReborn" , 0);
		_HasWatchBulletSelectPanel = PlayerPrefs.GetInt ("HasWatchBulletSelectPanel" , 0);
		_HasSetLanguageByArea = PlayerPrefs.GetInt ("HasSetLanguageByArea" , 0);
		_Language = PlayerPrefs.GetInt ("Language" , (int)SystemLanguage.English);
		// Defaults to year * 1000 + day of year, so day 45 of year Y gives Y*1000+45. The Save at
		// the end of Load fixes that value on first launch.
		_FirstLaunchTime = PlayerPrefs.GetInt ("FirstLaunchTime" , DateTime.Now.DayOfYear + DateTime.Now.Year * 1000);
		_CubeTutorial = PlayerPrefs.GetInt ("CubeTutorial" , 0);
		// Defaults to the current time, so a fresh archive records its first load as the last gift
		// time.
		_LastFreeGiftGetTime = PlayerPrefs.GetString ("LastFreeGiftGetTime" , DateTime.Now.ToString (CultureInfo.InvariantCulture));
		_FreeGiftGetCount = PlayerPrefs.GetInt ("FreeGiftGetCount" , 0);
		_HasBuyEntryGift = PlayerPrefs.GetInt ("HasBuyEntryGift" , 0);
		_HasShowRecTutorial = PlayerPrefs.GetInt ("HasShowRecTutorial" , 0);
		_HasTrackFirstLaunch = PlayerPrefs.GetInt ("HasTrackFirstLaunch" , 0);
		_HasSetNotification = PlayerPrefs.GetInt ("HasSetNotification" , 0);
		_UnlockProMode = PlayerPrefs.GetInt ("UnlockProMode" , 0);
		// Depends on the _BestScore read above, so this line must stay after it: an archive
		// without this key unlocks the mode when the best score exceeds 300.
		_UnlockDeadMode = PlayerPrefs.GetInt ("UnlockDeadMode" , _BestScore > 300 ? 1 : 0);
		_HasGetShareCoins = PlayerPrefs.GetInt ("HasGetShareCoins" , 0);
		// DateTime.MinValue as the default makes the 24-hour test in HasGetShareCoins fail until a
		// share time is stored.
		_LastShareTime = PlayerPrefs.GetString ("LastShareTime" , DateTime.MinValue.ToString (CultureInfo.InvariantCulture));
		_NotBreakPlayTime = PlayerPrefs.GetInt ("NotBreakPlayTime" , 0);
		_NotBreakPlayDay = PlayerPrefs.GetInt ("NotBreakPlayDay" , 0);
		// Writing back at once persists the defaults, so time-based ones such as FirstLaunchTime
		// are computed once rather than on every launch.
		Save ();
	}
	public static void Save () {
		// The two scores go through their getters, which load first if those fields still hold the
		// sentinel.
		PlayerPrefs.SetInt ("BestScore" , BestScore);
		PlayerPrefs.SetInt ("NewModeBestScore" , NewModeBestScore);
		PlayerPrefs.SetString ("Voice" , ((bool)_Voice).ToString ());
		PlayerPrefs.SetInt ("Bullet" , _Bullet);
		PlayerPrefs.SetInt ("Coin" , _Coin);
		PlayerPrefs.SetInt ("BulletThatIHave0" , _int32_BulletThatIHave_0);
		PlayerPrefs.SetInt ("BulletThatIHave1" , _int32_BulletThatIHave_1);
		PlayerPrefs.SetString ("IsBuyADClean" , ((bool)_IsBuyADClean).ToString ());
		PlayerPrefs.SetInt ("CoinRebornCount" , _CoinRebornCount);
		PlayerPrefs.SetInt ("BulletBuyCount" , _BulletBuyCount);
		PlayerPrefs.SetInt ("HasWatchTeach" , _HasWatchTeach);
		PlayerPrefs.SetInt ("IsBuyInterstitialClean" , _IsBuyInterstitialClean);
		PlayerPrefs.SetInt ("HasWatchReborn" , _HasWatchReborn);
		PlayerPrefs.SetInt ("HasWatchBulletSelectPanel" , _HasWatchBulletSelectPanel);
		PlayerPrefs.SetInt ("HasSetLanguageByArea" , _HasSetLanguageByArea);
		PlayerPrefs.SetInt ("Language" , _Language);
		PlayerPrefs.SetInt ("FirstLaunchTime" , _FirstLaunchTime);
		PlayerPrefs.SetInt ("CubeTutorial" , _CubeTutorial);
		PlayerPrefs.SetString ("LastFreeGiftGetTime" , _LastFreeGiftGetTime);
		PlayerPrefs.SetInt ("FreeGiftGetCount" , _FreeGiftGetCount);
		PlayerPrefs.SetInt ("HasBuyEntryGift" , _HasBuyEntryGift);
		PlayerPrefs.SetInt ("HasShowRecTutorial" , _HasShowRecTutorial);
		PlayerPrefs.SetInt ("HasTrackFirstLaunch" , _HasTrackFirstLaunch);
		PlayerPrefs.SetInt ("HasSetNotification" , _HasSetNotification);
		PlayerPrefs.SetInt ("UnlockProMode" , _UnlockProMode);
		PlayerPrefs.SetInt ("UnlockDeadMode" , _UnlockDeadMode);
		PlayerPrefs.SetInt ("HasGetShareCoins" , _HasGetShareCoins);
		PlayerPrefs.SetString ("LastShareTime" , _LastShareTime);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Writes only the Coin key, leaving the rest of the archive as last saved.
	/// </summary>
	public static void SaveCoin () {
		PlayerPrefs.SetInt ("Coin" , _Coin);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Resets progress, purchases and tutorial flags to their defaults. Voice, Language,
	/// FirstLaunchTime, the free-gift, share, entry-gift and mode-unlock values and the play-streak
	/// counters keep their values.
	/// </summary>
	public static void ResetArchive () {
		// Loads first, so fields this method leaves alone hold their stored values when Save
		// writes them.
		if (_BestScore == -1) Load ();
		_BestScore = 0;
		_NewModeBestScore = 0;
		_Bullet = 0;
		_Coin = 0;
		_int32_BulletThatIHave_0 = 1;
		_int32_BulletThatIHave_1 = 0;
		// Dropping the cached array makes the next BulletThatIHave read rebuild it from the saved
		// masks, leaving only bullet 0 owned.
		_BulletThatIHave = null;
		_IsBuyADClean = false;
		_CoinRebornCount = 0;
		_BulletBuyCount = 0;
		_HasWatchTeach = 0;
		_IsBuyInterstitialClean = 0;
		_HasWatchReborn = 0;
		_HasWatchBulletSelectPanel = 0;
		_HasSetLanguageByArea = 0;
		_HasShowRecTutorial = 0;
		_CubeTutorial = 0;
		_HasTrackFirstLaunch = 0;
		_HasSetNotification = 0;
		Save ();
	}



	/// <summary>
	/// Like Coin, the setter skips Load and writes only the two streak keys, through
	/// SaveNotBreakPlay.
	/// </summary>
	public static int NotBreakPlayTime {
		get {
			if (_NotBreakPlayTime == -1) {
				Load ();
			}
			return _NotBreakPlayTime;
		}
		set {
			_NotBreakPlayTime = value;
			SaveNotBreakPlay ();
		}
	}
	public static int NotBreakPlayDay {
		get {
			if (_NotBreakPlayDay == -1) {
				Load ();
			}
			return _NotBreakPlayDay;
		}
		set {
			_NotBreakPlayDay = value;
			SaveNotBreakPlay ();
		}
	}
	/// <summary>
	/// Zeroes both streak counters through their setters, which persist them.
	/// </summary>
	public static void ClearNotBreakPlay () {
		NotBreakPlayTime = 0;
		NotBreakPlayDay = 0;
	}
	public static void SaveNotBreakPlay () {
		PlayerPrefs.SetInt ("NotBreakPlayTime" , _NotBreakPlayTime);
		PlayerPrefs.SetInt ("NotBreakPlayDay" , _NotBreakPlayDay);
		PlayerPrefs.Save ();
	}




	/// <summary>
	/// Separate from Load and Save: it has its own key, reads it on first access with a default of
	/// 0, and writes it at once on every assignment.
	/// </summary>
	private static int _PreSaveDay = -1;
	public static int PreSaveDay {
		get {
			if (_PreSaveDay == -1) {
				_PreSaveDay = PlayerPrefs.GetInt ("PreSaveDay" , 0);
			}
			return _PreSaveDay;
		}
		set {
			_PreSaveDay = value;
			PlayerPrefs.SetInt ("PreSaveDay" , _PreSaveDay);
			PlayerPrefs.Save ();
		}
	}
}
