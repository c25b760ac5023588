/*
 * Runs one round of the game as a state machine held in s_GameState, which nearly every method
 * checks before acting. Update polls l_ProcessListener to move from loading (1) to tap-to-start
 * (2) and from the revive slide (5) to ready (6), and GameStart, GameOver, Reborn and GameReset
 * drive the other transitions. Invoke calls by string name delay the steps after a death. A first
 * death goes 3 → 9 → 4 and offers a continue, while a death after reviving, or a cancelled
 * continue, goes through 10 to 8, where unlocks, gift panels and score reports run. GameReset
 * brings 4 or 8 back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using NortaLix;

public class GameProcess : MonoBehaviour {
    /// <summary>
    /// Used both as the starting score of mode 2 and as the score a mode-1 round must reach to
    /// unlock it.
    /// </summary>
    private const int PRO_MODE_SCORE = 500;
    /// <summary>
    /// Score at which UnlockDeadMode is set when the results show, in any mode.
    /// </summary>
    private const int DEAD_MODE_SCORE = 300;
    private const float PRO_MODE_TIME = 45f;
    /// <summary>
    /// Set in Awake; the last awakened instance wins.
    /// </summary>
    public static GameProcess Ins;

    //当前效果切换处于渐变状态   
    public bool m_isAlphaEffect = false;
    /// <summary>
    /// When set, the ping-pong in Update stops the next time the alpha reaches 1, leaving
    /// m_currentAlpha at 1.
    /// </summary>
    public bool m_stopAlphaEffect = false;
    //当前图片的alpha值  
    public float m_currentAlpha;
    public bool m_slowSpeed = false;
	/// <summary>
	/// Bullet used when the stored style is 9999 (random); it is drawn once per fresh round in
	/// l_FirstGameStart and read through BulletIndex, so a revive keeps the same bullet.
	/// </summary>
	int BulletIndexWithRandom = 0;

    private int s_GameCount;
    protected Transform _m_Trans;
    private string sceneid = "63";

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// Latest 3D-touch pressure as a fraction of the device maximum, written by the callback
    /// registered in Start.
    /// </summary>
    public float force { get; private set; }

	// Use this for initialization
	void Start () {
		// Time.timeScale persists across scene loads and GamePause sets it to 0, so it is restored
		// here.
		Time.timeScale = 1;
		// EscapeClick is the base back-key handler; GamePause pushes the pause menu's Resume above
		// it.
		AndroidEscape.Ins.Push (EscapeClick);
		Bullet.ResetBulletCount ();
		MapData.Ins.Init ();
		MapData.Ins.SetYOffsetAndTop (m_StartYOffset);
		ComboData.Ins.Init(0.8f);
		ComboData.Ins.Open ();
		s_GameState = 1;
		
		BulletSelectButton.Ins.Show();
		GameCenterScoreButton.Ins.Show ();
        TutorialPanelButton.Ins.Show();
        
		// Seeds score, elapsed time and bonus count per mode: mode 2 starts at 500 points and 45
		// seconds with one bonus. The same table is repeated in GameReset and l_FirstGameStart.
		switch(GameMode)
		{
			case 1:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
			case 2:m_Score = PRO_MODE_SCORE;s_GamingTime = PRO_MODE_TIME; MonsterRoutineManager.Ins.BonusCount = 1;break;
			case 3:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
		}
		
		Application.targetFrameRate = 60;
        AudioManager.Ins.PlayBGM();
		s_StartTime = Time.time;
        ADSManager.Ins.Init();
        IAPDemo.Ins.Init();
        MyEverplay.Ins.Init();
        // Capability is read once here; the callback explodes the line only when it was positive
        // and the normalized force passes 0.35, for example force 2 of a maximum 5 gives 0.4.
        int isForceTouchReady = InterfaceFor3DTouch.CheckForceTouchCapability();
        InterfaceFor3DTouch.RegistTouchEventCallback((float force, float maxForce) => {
            this.force = force / maxForce;
            if (this.force > 0.35f && isForceTouchReady > 0) {
                Line.Explode();
            }
        });

        ScoreLevel.Ins.Reset();
	}

    [ContextMenu("ResetArchive")]
    private void ResetArchive()
    {
        Archive.ResetArchive();
    }

    [ContextMenu("give me 100 coin")]
    private void GiveMe100Coin()
    {
        CoinData.Ins.FUNC_GetCoin(100);
    }

	public void InBulletSelectPanel()
	{
		s_IsInBulletSelect = true;
		GunRoot.Ins.Close();
	}
	/// <summary>
	/// Reopens the gun only when the buy panel is not also open and the round is waiting to start
	/// (2 or 6), so closing one of two stacked panels leaves the gun shut; OutBuyPanel mirrors
	/// this.
	/// </summary>
	public void OutBulletSelectPanel()
	{
		if(!s_IsInBuyPanel)
		{
			if(s_GameState == 2 || s_GameState == 6)
			{
				GunRoot.Ins.Open();
			}
		}
		s_IsInBulletSelect = false;
	}

	public void InBuyPanel()
	{
		s_IsInBuyPanel = true;
		GunRoot.Ins.Close ();
	}

	public void OutBuyPanel()
	{
		if(!s_IsInBulletSelect)
		{
			if(s_GameState == 2 || s_GameState == 6)
			{
				GunRoot.Ins.Open();
			}
		}
		s_IsInBuyPanel = false;
	}

	private bool s_IsInBulletSelect = false;
	private bool s_IsInBuyPanel = false;

	/// <summary>
	/// True only while a round runs, either the first life (3) or after a revive (7).
	/// </summary>
	public virtual bool IsGamming {
		get { return s_GameState == 3 || s_GameState == 7; }
	}
	public virtual bool IsGameReady {
		get { return s_GameState == 2 || s_GameState == 6; }
	}

    /// <summary>
    /// Hides the buy panel while playing (3, 7) and during the delays after a death (9, 10).
    /// </summary>
    public bool IsBuyPanelCanShow
    {
        get { return !(s_GameState == 3 || s_GameState == 7 || s_GameState == 9 || s_GameState == 10); }
    }

    /// <summary>
    /// Coin count when the current life began; each game over adds the difference to
    /// LastRoundCoinGet.
    /// </summary>
    private int s_StartCoin = 0;
	public virtual void GameStart()
	{
		if(IsGamming)return;

        EverplayUI.Ins.GameStart();
        // A false flag means an EverplayEnd scheduled by l_RebornGameOverDelay is still pending;
        // it is cancelled so EverplayUI.Ins.GameEnd does not fire after this start.
        if (!s_InvokeRun)
        {
            CancelInvoke("EverplayEnd");   
        }

        ToyTutorialUI.Ins.AtGameStart();
        s_StartCoin = Archive.Coin;
		// Each starter guards on its own state, so only one runs: 2 becomes 3 for a fresh round, 6
		// becomes 7 after a revive, and neither new state passes the other guard.
		l_FirstGameStart ();
		l_RebornGameStart();

        Debug.Log("start coins " + s_StartCoin.ToString());
	}

	public virtual float GameTime {
		get { 
			if(!IsGamming)return 0f;
			else return s_GamingTime;}
	}

    /// <summary>
    /// Handlers guard on 3 and 7 respectively, and the first moves to 9, so at most one runs per
    /// call.
    /// </summary>
    public virtual void GameOver()
    {
        l_FirstGameOver();
        l_RebornGameOver();
    }

    /// <summary>
    /// True when no EverplayEnd is pending: cleared when l_RebornGameOverDelay schedules one and
    /// set again when it runs.
    /// </summary>
    private bool s_InvokeRun = true;
    private void EverplayEnd()
    {
        s_InvokeRun = true;
        EverplayUI.Ins.GameEnd();
    }

    private void EveryPlayPause()
    {
        MyEverplay.Ins.Pause();
    }

	public virtual void GameReset()
	{
		// Only a finished round can be reset: 4 while the continue offer shows, or 8 after the
		// results.
		if(s_GameState != 4 && s_GameState != 8)
		{
			return ;
		}

		switch(GameMode)
		{
			case 1:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
			case 2:m_Score = PRO_MODE_SCORE;s_GamingTime = PRO_MODE_TIME; MonsterRoutineManager.Ins.BonusCount = 1;break;
			case 3:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
		}

		LineSpwan.Ins.AllLineReset();
		s_GameState = 1;
		// The bottom resumes after one second, while l_ProcessListener waits in state 1 for the
		// top ray check before offering tap to start.
		Invoke ("Invoke_BottomContinue", 1f);

        TopPosManager.Ins.Reset();
		Bullet.ResetBulletCount ();
	    MonsterRoutineManager.Ins.Reset();
        PowerData.Ins.ClearPower();
        ScoreLevel.Ins.Reset();

	    BGMManager.Ins.Stop();

        GameOverPanelBotton.Ins.NormalHide();
	    ScoreShow.Ins.MoveUp();
		ResetButton.Ins.MoveDown();
        TopScore.Ins.Hide();

		m_PauseButton.SetActive (true);
        EverplayUI.Ins.ClearHasVideo();
        m_GameOverBG.Hide();
        RandomToyPanel.Ins.Hide();
        DoubleCoins.Ins.Hide();
        TimeGiftUI.Ins.Hide();
        DuanZiAtTop.Ins.Hide();
	}

	public virtual void Reborn()
	{
		// A revive is only possible from the continue screen (4).
		if(s_GameState != 4)return;
		Camera.main.GetComponent<RenderTextureX>().enabled = true;
		Camera.main.GetComponent<RenderTextureX>().SetMat(m_ExplosionTwistedMat);
		// Passes the seconds elapsed since Start as _StartTime; Invoke_StopExplosionTwist disables
		// the effect again one second later.
		m_ExplosionTwistedMat.SetFloat("_StartTime", Time.time - s_StartTime);
		// 关掉		
		Invoke ("Invoke_StopExplosionTwist", 1f);

		BottomSpeedManager.Ins.Reborn ();
		// 进入到复活状态
		s_GameState = 5;

        TopPosManager.Ins.Reborn();
		ContinueCanvas.Ins.RebornBreak ();
		m_PauseButton.SetActive (true);
        MyEverplay.Ins.Resume();

        GameOverPanelBotton.Ins.PlayParticle();
		
    }

	private void Invoke_StopExplosionTwist()
	{
		Camera.main.GetComponent<RenderTextureX>().enabled = false;
	}
	private void Invoke_BottomContinue()
	{
		BottomSpeedManager.Ins.Continue ();
	}


	// 得分管理
	[SerializeField]
	protected int m_StartYOffset;
	protected int m_Score;
	public virtual int Score { get { return m_Score; } }
    

	protected int m_ScoreRatio = 1;
	/// <summary>
	/// Adds the ratio times the current score level, for example 3 points per call at level 3;
	/// ChangeToRobotScore sets the ratio to 0 so no points are earned.
	/// </summary>
	public virtual void GetScore()
	{
        m_Score += m_ScoreRatio * ScoreLevel.Ins.CurntScoreLevel;
	}


	// Update is called once per frame
	private float intervalAlpha = 0.8f;
	/// <summary>
	/// Ping-pongs m_currentAlpha between -0.05 and 1 at 0.8 per second, about 1.3 s per sweep.
	/// After a stop at 1 the speed stays negative, so a restart first fades down.
	/// </summary>
	void Update () {
        if (m_isAlphaEffect)
        {
            m_currentAlpha += intervalAlpha * Time.deltaTime;
            if(m_currentAlpha > 1)
            {
                m_currentAlpha = 1;
                intervalAlpha = -intervalAlpha;
                if(m_stopAlphaEffect)
                {
                    m_isAlphaEffect = false;
                }
            }
            if(m_currentAlpha < -0.05f)
            {
                m_currentAlpha = -0.05f;
                intervalAlpha = -intervalAlpha;
            }
        }
        // The 1→2 and 5→6 transitions depend on scene positions, so they are polled here every
        // frame.
        l_ProcessListener();
		if(s_GameState == 3 || s_GameState == 7)
		{
			// Elapsed time counts only while playing, and because it uses scaled deltaTime it
			// stops while paused.
			s_GamingTime += Time.deltaTime;
		}
    }

	void EscapeClick()
	{
        // From the final results (8) the back key leaves for the Menu scene, during ready or play
        // states it pauses, and in any other state it does nothing.
        if (s_GameState == 8)
        {
            Application.LoadLevel("Menu");
            MyAdsManager.Ins.ShowInterstitialAD(10, 1);
        }
        else  if(s_GameState == 2 || s_GameState == 3 || s_GameState == 6 || s_GameState == 7)
        {
        	GamePause();
        }
	}

	[SerializeField]
	protected Button m_Button;
	[SerializeField]
	protected Material m_ExplosionTwistedMat;
	[SerializeField]
	protected Transform m_RebornPos;
	[SerializeField]
	protected GameObject m_PauseButton;
	[SerializeField]
	protected GameObject m_PauseMenu;
    [SerializeField]
    private GameOverBGManager m_GameOverBG;
    [SerializeField]
    private AudioSource m_GameOverSound;
    public GameObject m_DisturbImage;

    public virtual void GamePause()
    {
        m_PauseButton.SetActive(false);
        m_PauseMenu.SetActive(true);
        // A timeScale of 0 also freezes pending Invoke timers, so delayed state steps wait until
        // GameContinue.
        Time.timeScale = 0;
	    GunRoot.Ins.Close();
        BGMManager.Ins.Pause();

		// The next back-key press then resumes through the pause menu instead of reaching
		// EscapeClick.
		AndroidEscape.Ins.Push (m_PauseMenu.GetComponent<PauseMenu>().Resume);
    }

	public virtual void GameContinue()
	{
        m_PauseButton.SetActive(true);
        m_PauseMenu.SetActive(false);
        Time.timeScale = 1;
        GunRoot.Ins.Open();
		BGMManager.Ins.Continue();
    }

	public virtual void ChangeToRobotScore()
	{
		m_ScoreRatio = 0;
	}
	public virtual void ChangeToNormalScore()
	{
		m_ScoreRatio = 1;
	}


    /// <summary>
    /// A stored 9999 marks random equipment, and the Teach scene always reports style 0.
    /// </summary>
    public int Style // -1是表示随机装备
    {
		get { 
            if(Application.loadedLevelName == "Teach")
            {
                return 0;
            }
            else
            {
				return Archive.Bullet;
            }
		}
		set { 
			if(value != Archive.Bullet)
			{
                // -1 is saved as 9999. The comparison above uses the raw value, so setting -1
                // while 9999 is already stored still rewrites it and raises OnStyleChanged.
                if (value == -1)
                {
                    Archive.Bullet = 9999;
                }
                else
                {
                    Archive.Bullet = value;
                }
				if(OnStyleChanged != null)
				{
					OnStyleChanged(Archive.Bullet);
				}
			}
		}
    }

    public int BulletIndex
    {
        get
        {
            return Style == 9999 ? BulletIndexWithRandom : Style;
        }
    }



    /// <summary>
    /// Static, so the chosen mode survives scene reloads; l_RebornGameOverDelay switches it from 1
    /// to 2 on unlocking.
    /// </summary>
    public static int GameMode = 1;
    public int LastRoundCoinGet = 0;
	public VoidIntDelegate OnStyleChanged;
	private int _lastCloseIndex = 0;

	protected float s_GamingTime = 0;
    protected float s_StartTime = 0;
    /// <summary>
    /// Two further states are used: 9 is the 1.5 s pause after a first death before 4, and 10 is
    /// the pause after a revived death or a cancelled continue before 8.
    /// </summary>
    protected int s_GameState = 1;
    // 1 表示刚刚加载完成，准备游戏开始
    // 2 表示可以TapToStart
    // 3 表示正在游戏
    // 4 表示已经结束了
    // 5 表示已经点击了复活等画面的上一个画面
    // 6 表示隐藏完成
    // 7 隐藏后正在游戏
    // 8 再来一局界期面已完成
    bool l_ProcessListener()
    {
        switch(s_GameState)
        {
            case 1: // 重新创造背景墙，一直到出来
			{
				// Loading ends only once the top ray check reports a hit, and the gun opens only
				// if no selection or buy panel covers the screen.
				if(TopPosRayCheck.Ins.IsCollide)
				{
                    GameText.Ins.Show(TextCenter.Ins.TapToStart);
                    GameStartTutorial.Ins.Show();
					s_GameState = 2;
                    if (!s_IsInBulletSelect && !s_IsInBuyPanel)
                    {
                        GunRoot.Ins.Open();
                    }
                }
            }
            break;
            case 5: // 继续执行，直到停止
			{
				// The revive slide ends once the top box is within 0.3 of the top wall along z.
				if(TopBoxPos.PosiztionZ > TopWall.Position.z-0.3f)
				{
					s_GameState = 6;
					GunRoot.Ins.Open();
				}
			}
			break;
        }
        return true;
    }

    #region 在正常结束了的时候, playing ==> end
    private void l_FirstGameOver()
    {
        // Only the first life (3) ends here; state 9 blocks starts and resets until the delayed
        // step moves to 4.
        if (s_GameState != 3) return;

		GunRoot.Ins.Close ();
        s_GameState = 9;
        BottomSpeedManager.Ins.Pause();
        TopPosManager.Ins.Over();
        CameraDistortion.Ins.EndEffectRightNow();
        BGMManager.Ins.DeathPause();
        m_PauseButton.SetActive(false);
        // l_FirstGameOverDelay shows the continue offer only if the state is still 9 when it
        // fires.
        Invoke("l_FirstGameOverDelay", 1.5f);
        if(Archive.Voice)
            m_GameOverSound.Play();
        CameraShakeBridge.Ins.Shake(0.04f, 0.7f);
		// Example: 100 coins at start and 130 now adds 30; a revive reads s_StartCoin again, so
		// the next death adds only the coins earned since.
		LastRoundCoinGet += Archive.Coin - s_StartCoin;

		MyUmengManager.Ins.FinishLevel ();
    }
    private void l_FirstGameOverDelay() {
        if (s_GameState != 9) return;
        s_GameState = 4;
        ContinueCanvas.Ins.Show();
        Invoke("EveryPlayPause", 0.3f);
    }
    #endregion
    #region 在正常结束了，然后有选择取消 continuepanel->cancle button->showpanel
    public void CancleContinueGameOver()
    {
        // Skipping the revive reuses the state-10 path, with a shorter 0.5 s delay to the results.
        s_GameState = 10;
        Invoke("l_RebornGameOverDelay", 0.5f);
        MyEverplay.Ins.Resume();
    }
    #endregion

    #region 在正常结束了然后所有panel都关掉
    /// <summary>
    /// The index picks the follow-up panel after 0.5 s: 0 and 2 try RandomToyPanel and fall back to
    /// TimeGiftUI, 1 goes straight to TimeGiftUI, and other values show nothing.
    /// </summary>
    public void GiftPanelClose(int index)
    {
        _lastCloseIndex = index;
        Invoke("Invoke_GiftPanelClose", 0.5f);
    }
    private void Invoke_GiftPanelClose()
    {
        // Dropped if the state has left the results by the time the delay ends.
        if (s_GameState != 8) return;
        switch(_lastCloseIndex)
        {
            case 0:
            if(!RandomToyPanel.Ins.Show())
            {
                TimeGiftUI.Ins.Show();
            }
            break;
            case 1:
            TimeGiftUI.Ins.Show();
            break;
            case 2:
            if(!RandomToyPanel.Ins.Show())
            {
                TimeGiftUI.Ins.Show();
            }
            break;
        }
    }
    private void InvokeToyShowPart()
    {
        // Offers double coins on a coin flip when a video is cached and the round earned more than
        // 10 coins. Otherwise it shows the random toy panel, or the time gift when that panel does
        // not show.
        if (OtherTool.RandomSuccess(0.5f) && MyAdsManager.Ins.HasCacheVideo() && LastRoundCoinGet > 10)
        {
            DoubleCoins.Ins.Show();
        }
        else if (!RandomToyPanel.Ins.Show())
        {
            TimeGiftUI.Ins.Show();
        }
    }
    private void ResetShowPart()
    {
        ToyTutorialUI.Ins.AtGameOver();
        ResetButton.Ins.MoveUp();
        BulletSelectButton.Ins.Show();
        GameCenterScoreButton.Ins.Show();
        TutorialPanelButton.Ins.Show();

		// Mode 3 reports a separate best score through its own call.
		if (GameMode != 3) {
			GameCenterManager.Ins.ReportScore (Archive.BestScore);
		} else {
			GameCenterManager.Ins.ReportNewModeScore(Archive.NewModeBestScore);
		}
    }

    private void ShowInterstitialDelay()
    {
    }

    private void l_RebornGameOver()
    {
        if (s_GameState != 7) return;
		GunRoot.Ins.Close ();
        s_GameState = 10;
        BottomSpeedManager.Ins.Pause();
        TopPosManager.Ins.Over();
        CameraDistortion.Ins.EndEffectRightNow();
        BGMManager.Ins.Stop();
        m_PauseButton.SetActive(false);
        Invoke("l_RebornGameOverDelay", 1.5f);
        if(Archive.Voice)
            m_GameOverSound.Play();
        CameraShakeBridge.Ins.Shake(0.04f, 0.7f);
		LastRoundCoinGet += Archive.Coin - s_StartCoin;
		Debug.Log("LastRoundCoinGet.ToString()" + LastRoundCoinGet.ToString());

        System.GC.Collect();
    }
    private void l_RebornGameOverDelay() {
        // The guard turns a second scheduled call into a no-op once the state has become 8.
        if (s_GameState != 10) return;
        s_GameState = 8;
        GameOverPanelBotton.Ins.Show();
        ScoreShow.Ins.MoveDown();
        TopScore.Ins.Show();
        m_GameOverBG.Show();
        ScreenShootCanvas.Show();
        DuanZiAtTop.Ins.Show();

        // flag works as a bit set: 1 for the pro unlock, which needs mode 1 and switches GameMode
        // to 2, and 2 for the dead mode unlock. For example, a first 520-point mode-1 round with
        // neither unlocked gives 3, and a 320-point round gives 2.
        int flag = 0;
        if(GameMode == 1 && !Archive.UnlockProMode && Score >= PRO_MODE_SCORE)
        {
            GameMode = 2;
            flag ++;
            Archive.UnlockProMode = true;
        }
        if(!Archive.UnlockDeadMode && Score >= DEAD_MODE_SCORE)
        {
            flag += 2;
            Archive.UnlockDeadMode = true;
        }

        if(flag>0)
        {
            ProModePanel.Ins.ShowMask(flag);
        }
        
        ScoreLevel.Ins.Reset();
        PowerData.Ins.ClearPower();
        // Follow-ups run at 0.2 s (toy part), 0.5 s (EverplayEnd) and 0.6 s (result buttons);
        // clearing s_InvokeRun lets GameStart cancel EverplayEnd if a round begins first.
        Invoke("InvokeToyShowPart", 0.2f);
        Invoke("ResetShowPart", 0.6f);
        Invoke("EverplayEnd", 0.5f);
        s_InvokeRun = false;

        MyGoogleAnalytics.Ins.ReportScore(Score);
    }
    #endregion
    #region 第一次开始游戏，或者再来一局的时候 gotostart ==> statrting
    private void l_FirstGameStart()
    {
        if(s_GameState != 2) return;

        GameStartTutorial.Ins.Hide();
        // 重置游戏值	
        switch(GameMode)
		{
			case 1:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
			case 2:m_Score = PRO_MODE_SCORE;s_GamingTime = PRO_MODE_TIME; MonsterRoutineManager.Ins.BonusCount = 1;break;
			case 3:m_Score = 0;s_GamingTime = 0; MonsterRoutineManager.Ins.BonusCount = 0;break;
		}

		// if over three time play, trun off the shooting speed
		m_slowSpeed = false;
		// Slow speed is chosen only outside mode 3, from the user level tier and the uninterrupted
		// play counters. For example, level 3 with 5 plays in a row falls in the tier up to 4 and
		// turns it on. Levels above 12 never trigger it, and only the top tier clears the
		// counters.
		if (GameMode != 3) {
			if (MyUmengManager.Ins.GetUserLevel () <= 2) {                //新手阶段15局
				if (Archive.NotBreakPlayTime >= 3 || Archive.NotBreakPlayDay >= 2) {
					m_slowSpeed = true;
				}
			}            
         	else if (MyUmengManager.Ins.GetUserLevel () <= 4) {       //半新手阶段45局
				if (Archive.NotBreakPlayTime >= 5 || Archive.NotBreakPlayDay >= 3) {
					m_slowSpeed = true;
				}
			} 
			else if (MyUmengManager.Ins.GetUserLevel () <= 9) {            //普通玩家阶段25局
				if (Archive.NotBreakPlayTime >= 8 || Archive.NotBreakPlayDay >= 3) {
					m_slowSpeed = true;
				}
			}
			else if (MyUmengManager.Ins.GetUserLevel () <= 12) {        //老手阶段20局

				if (Archive.NotBreakPlayTime >= 10 || Archive.NotBreakPlayDay >= 4) {
					m_slowSpeed = true;
					Archive.ClearNotBreakPlay ();
				}
			}
			if (m_slowSpeed) {
				MyUmengManager.Ins.BeginWithSlowSpeed ();

			}
		}

		if(Style == 9999)
		{
			BulletIndexWithRandom = SoomlaAndFacebook.Ins.GetBulletThatIHaveWithRandom();
		}

        s_GameState = 3;
        TopPosManager.Ins.StartDown();
        PowerData.Ins.ClearPower();
        ScoreLevel.Ins.Reset();

        BGMManager.Ins.Play();

        BulletSelectButton.Ins.Hide();
        GameCenterScoreButton.Ins.Hide();
        TutorialPanelButton.Ins.Hide();

        GameText.Ins.Hide();

        MyGoogleAnalytics.Ins.GameStart();
		MyUmengManager.Ins.GameStart ();
		
		ScreenShootCanvas.Hide();
		// The coin tally restarts only for a fresh round, so a revived life keeps adding to it.
		LastRoundCoinGet = 0;
    }
    #endregion
    #region 复活之后，带有高速制动的 waitforcontinue ==> statrting
    private void l_RebornGameStart()
    {
        // Revive start goes from 6 to 7 and resumes the bottom from its reborn stop, and modes
        // other than 3 also get RebornHelp.
        if (s_GameState != 6) return;
        s_GameState = 7;
        TopPosManager.Ins.StartDown();
        BottomSpeedManager.Ins.Continue();
        BottomSpeedManager.Ins.RebornOver();
        BGMManager.Ins.RebornContinue();
		if(GameMode != 3)BottomSpeedManager.Ins.RebornHelp(0f);
        BulletSelectButton.Ins.Hide();
        GameCenterScoreButton.Ins.Hide();
    }
    #endregion

    protected Transform m_Trans
    {
        get { return _m_Trans ?? (_m_Trans = transform); }
    }

}
