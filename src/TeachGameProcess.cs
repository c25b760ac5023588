/*
 * Runs the tutorial in place of the normal game process. Awake registers it as both
 * GameProcess.Ins and TeachIns, and Start prepares map, combo and audio state and reports the
 * tutorial start. Each Update polls l_ProcessListener, which moves state 1 to 2 once the top
 * raycast reports a collision; this opens the guns and lifts the change lock. TeachInputCenter
 * reports correct inputs through RightTouchInput, and their count steps the lesson through modes
 * 2, 3 and 4. ChangeMode updates the finger hint, the monster routine and the input center
 * together.
 */
using UnityEngine;

public class TeachGameProcess : GameProcess
{
    public static TeachGameProcess TeachIns = null;
    /// <summary>
    /// Mode currently shown; ChangeMode refuses a request for this same value.
    /// </summary>
    public int CurntMode = 1;
    public bool s_InOverState;
    bool s_IsFirstUpdate = true;
    /// <summary>
    /// True from the start and after GameReset, until state 1 moves to 2. While it is true,
    /// ChangeMode refuses and TeachInputCenter ignores input through InChange.
    /// </summary>
    bool s_InChangeAnim = true;
    int s_CurntKeyTouch = -1;
    int s_CurntMode = 1;
    public bool IsPause;

    /// <summary>
    /// Counts correct inputs; the values 6, 10 and 14 move the lesson to modes 2, 3 and 4.
    /// </summary>
    public int s_RightInputCount = 0;

    void Awake()
    {
        // Both statics point here, so code that goes through GameProcess.Ins reaches the
        // tutorial's overrides.
        GameProcess.Ins = this;
        TeachIns = this;
    }

    void Start()
    {
        MapData.Ins.Init();
        MapData.Ins.SetYOffsetAndTop(m_StartYOffset);
        ComboData.Ins.Init(0.8f);
        ComboData.Ins.Open();

        s_GameState = 1;
        Application.targetFrameRate = 60;

        AudioManager.Ins.PlayBGM();
        s_StartTime = Time.time;

		YourFinger.Ins.HideAll ();

        // Sets the flag that lets FinishTutorialLevel report when the tutorial ends.
        MyUmengManager.Ins.StartTutorialLevel();

        // Launch back key event
        AndroidEscape.Ins.Push(GamePause);
    }

    /// <summary>
    /// States 3 and 7 are the playing states and 2 and 6 the ready ones; Update accumulates time
    /// only in 3 and 7.
    /// </summary>
    public override bool IsGamming { get { return s_GameState == 3 || s_GameState == 7; } }
    public override bool IsGameReady { get { return s_GameState == 2 || s_GameState == 6; } }

    /// <summary>
    /// Intentionally does nothing: the tutorial stays in its ready state (2), so the base start
    /// (recording, toy hint, the top's descent) never runs in it.
    /// </summary>
    public override void GameStart() { }

    public override float GameTime { get { return s_GamingTime; } }

    public override void GameOver()
    {
        l_FirstGameOver();
        // Both are called, but each returns unless the state is its own (3 or 7). At most one
        // runs, and from any other state nothing happens.
        l_RebornGameOver();
    }

    public override void GameReset()
    {
        m_Score = 0;
        LineSpwan.Ins.AllLineReset();
        s_GameState = 1;
        // The bottom resumes after one second of scaled time. Invoke finds the method by name, so
        // renaming Invoke_BottomContinue breaks this silently.
        Invoke("Invoke_BottomContinue", 1f);
        TopPosManager.Ins.Reset();
        Bullet.ResetBulletCount();
        PowerData.Ins.ClearPower();
        ScoreLevel.Ins.Reset();
        s_GamingTime = 0;
        // Locks mode changes again until the listener sees the top collide in state 1.
        s_InChangeAnim = true;
    }

    public override void Reborn()
    {
    }

    public bool InChange {get {return s_InChangeAnim; } }
    [ContextMenu("change to 1")]
    void ChangeToMode1()
    {
        ChangeMode(1);

    }

    [ContextMenu("change to 2")]
    void ChangeToMode2()
    {
        ChangeMode(2);

    }

    [ContextMenu("change to 3")]
    void ChangeToMode3()
    {
        ChangeMode(3);
    }

    public bool ChangeMode(int value)
    {
        // Returns false with no effect during the change lock or when already in the requested
        // mode; only an accepted change returns true.
        if(s_InChangeAnim)
        {
            return false;
        }
        if(CurntMode == value)
        {
            return false;
        }
        CurntMode = value;
        YourFinger.Ins.HideAll();
        YourFinger.Ins.SetMode(CurntMode);


        TeachMonsterRoutineManager.TeachIns.ChangeModel(CurntMode);
        TeachInputCenter.Ins.ChangeMode(value);

        return true;
    }

    public void ChangeToOver()
    {
        s_InOverState = true;
    }

    public void RightTouchInput()
    {
        s_RightInputCount++;
        // Exact equality makes each threshold fire once. For example, the 6th correct input
        // switches to mode 2, and inputs 7 to 9 change nothing.
        if(s_RightInputCount == 6)
        {
            ChangeMode(2);
            TeachText.Ins.Show(TextCenter.Ins.Teach1);
        }
        else if(s_RightInputCount == 10)
        {
            ChangeMode(3);
            TeachText.Ins.Show(TextCenter.Ins.RedBrick);
        }
        else if(s_RightInputCount == 14)
        {
            ChangeMode(4);
            TeachText.Ins.Show(TextCenter.Ins.BlackBrick);
        }

    }
    //============================================================

    void Invoke_BottomContinue()
    {
        BottomSpeedManager.Ins.Continue();
    }

	public override int Score{ get{return m_Score;} }

	public override void GetScore()
	{
		m_Score += m_ScoreRatio;
	}

	void Update()
	{
        if(s_IsFirstUpdate)
        {
            // Shown on the first Update rather than in Start.
            TeachText.Ins.Show(TextCenter.Ins.Teach0);
            s_IsFirstUpdate = false;
        }

		l_ProcessListener();

		if(s_GameState == 3 || s_GameState == 7)
		{
			s_GamingTime += Time.deltaTime;
		}
	}

    public override void GamePause()
    {
        Debug.Log("AndroidEscape.Ins.Push(m_PauseMenu.GetComponent<PauseMenu>().Resume);");
        // Pushes the menu's Resume onto the escape stack so the back key resumes. Time.timeScale 0
        // also freezes Invoke delays and deltaTime timing until GameContinue sets it back to 1.
        AndroidEscape.Ins.Push(m_PauseMenu.GetComponent<PauseMenu>().Resume);
        m_PauseButton.SetActive(false);
        m_PauseMenu.SetActive(true);
        Time.timeScale = 0;
        GunRoot.Ins.Close();
        IsPause = true;
    }

    public override void GameContinue()
    {
        m_PauseButton.SetActive(true);
        m_PauseMenu.SetActive(false);
        Time.timeScale = 1;
        GunRoot.Ins.Open();
        IsPause = false;
    }

    public override void ChangeToRobotScore()
    {
        // A ratio of -1 makes GetScore subtract a point per call; 1 adds one.
        m_ScoreRatio = -1;
    }

    public override void ChangeToNormalScore()
    {
        m_ScoreRatio = 1;
    }

	// part: listener ==============================
	
	void l_ProcessListener()
	{
		if(s_GameState == 1)
		{
			// State 1 waits for the top to reach position; then it moves to state 2, opens the
			// guns, lifts the change lock and shows the finger hint.
			if(TopPosRayCheck.Ins.IsCollide)
			{
				s_GameState = 2;
				GunRoot.Ins.Open();
                s_InChangeAnim = false;
				YourFinger.Ins.Show();
			}
		}

		else if(s_GameState == 5)
		{
			// In state 5, moves to 6 once the top box is within 0.3 of the top wall along z.
			if(TopBoxPos.PosiztionZ > TopWall.Position.z - 0.3f)
			{
				s_GameState = 6;
				GunRoot.Ins.Open();
			}
		}
	}

	// part: GameOver behavier =========================

	void l_FirstGameOver()
	{
		// Acts only from state 3: closes the guns, moves to 4, halts the bottom and top, and shows
		// the game-over UI.
		if(s_GameState != 3)
		{
			return;
		}
		
		
		GunRoot.Ins.Close();
		s_GameState = 4;
		
		BottomSpeedManager.Ins.Pause();
		TopPosManager.Ins.Over();
		
		CameraDistortion.Ins.EndEffectRightNow();
		BGMManager.Ins.DeathPause();
		
		GameOverPanelBotton.Ins.Show();
		ScoreShow.Ins.MoveDown();
		ResetButton.Ins.MoveUp();
		TopScore.Ins.Show();
	}

	void l_RebornGameOver()
	{
		if(s_GameState != 7)
		{
			return;
		}

		GunRoot.Ins.Close();
		// Same steps as above, from state 7 to 8, except the music stops instead of taking the
		// death pause.
		s_GameState = 8;
		BottomSpeedManager.Ins.Pause();
		TopPosManager.Ins.Over();
		
		CameraDistortion.Ins.EndEffectRightNow();
		BGMManager.Ins.Stop();
		
		GameOverPanelBotton.Ins.Show();
		ScoreShow.Ins.MoveDown();
		ResetButton.Ins.MoveUp();
		TopScore.Ins.Show();
	}

	// part: GameStart behavier =========================

	void l_FirstGameStart()
	{
		// Starts play only from ready state 2, resetting time and score; any other state returns
		// unchanged.
		if(s_GameState != 2)
		{
			return;
		}

		s_GamingTime = 0;
		m_Score = 0;
		s_GameState = 3;
		
		TopPosManager.Ins.StartDown();
		PowerData.Ins.ClearPower();
		ScoreLevel.Ins.Reset();
		BGMManager.Ins.Play();
	}

	void l_RebornGameStart()
	{
		// Reborn start, from 6 to 7 only: resumes the top's descent and the bottom and triggers
		// HugeBoom with 0.1.
		if(s_GameState != 6)
		{
			return;
		}
		
		s_GameState = 7;
		TopPosManager.Ins.StartDown();
		BottomSpeedManager.Ins.Continue();
		BottomSpeedManager.Ins.RebornOver();
		BGMManager.Ins.RebornContinue();
		BottomSpeedManager.Ins.HugeBoom(0.1f);
	}
}
