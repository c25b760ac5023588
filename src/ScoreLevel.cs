/*
 * Lazily created singleton tracking a combo counter and a score level that starts at 1. PowerUp
 * adds 1, plus 1 more each for a best score under 100 and under 200, stops adding once the counter
 * reaches 200, and on passing the current level's limit grants that level's power and moves up;
 * ComboBreak resets both.
 */
using UnityEngine;

public class ScoreLevel {

	private readonly int[] ScoreLevelLimit = new int[6]{40, 200, 400, 50, 75, 105};
	private readonly int[] PowerGet = new int[5]{10, 20, 20, 25, 30};

	private int mPowerCount;

	private ScoreLevel () {
		Init();
	}

	public static ScoreLevel _Ins = null;
	public static ScoreLevel Ins{
		get {
			if(_Ins == null){
				_Ins = new ScoreLevel();
			}
			return _Ins;
		}
	}

	public float CurntScoreLevelRatio {
		// Progress inside the current level: at level 2 with a counter of 120 it is (120 - 40) /
		// (200 - 40) = 0.5.
		get{return (float)(mPowerCount - (CurntScoreLevel == 1 ? 0 : ScoreLevelLimit[CurntScoreLevel - 2])) / (ScoreLevelLimit[CurntScoreLevel-1] - (CurntScoreLevel == 1 ? 0 : ScoreLevelLimit[CurntScoreLevel - 2]));}
	}

	public int CurntScoreLevel {get; set;}

	public void Init () {
		CurntScoreLevel = 1;
		mPowerCount = 0;
	}

	public void Reset () {
		CurntScoreLevel = 1;
		mPowerCount = 0;
	}

	public void PowerUp(){
		if(GameProcess.GameMode == 3)
			return;
		if(mPowerCount >= ScoreLevelLimit[1])
			return;
		mPowerCount += 1;
		if(Archive.BestScore < 100){
			mPowerCount += 1;
		}
		if(Archive.BestScore < 200){
			mPowerCount += 1;
		}
		if( mPowerCount >= ScoreLevelLimit[CurntScoreLevel-1]){
			PowerData.Ins.SetPowerForScoreLevel(PowerGet[CurntScoreLevel-1]);
			CurntScoreLevel++;
		}
	}

	public void ComboBreak(){
		mPowerCount = 0;
		CurntScoreLevel = 1;
	}
}
