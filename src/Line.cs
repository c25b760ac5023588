/*
 * Each Line draws one row of boxes and keeps it in step with the shared MapData grid through its
 * m_Index. When a Line touches the LineEnd layer, LineSpwan reuses it: it gets a new index, a new
 * cell array through SetBoxState and a link to the line recycled just before it, so BeHit on one
 * line fills a box on the line behind it through GetBox. Each frame, Update clears the line when
 * MapData reports it full and at the top. While the static m_BoomLine is above zero, Update also
 * clears the top line whenever the shared countdown expires, taking one from the count per clear.
 * Power releases from GetBox or Explode add to m_BoomLine, and clearing a full chain line turns on
 * the static chain state so that following top chain lines are cleared too.
 */
using UnityEngine;
using NortaLix;

public class Line : MonoBehaviour 
{

	//Render
	[SerializeField]
	private Box[] m_BoxArray;
	/// <summary>
	/// Counted only by full-line clears in Update; boom clears and chain clears leave it unchanged.
	/// </summary>
	public static int LineBreakCount=0;

	/// <summary>
	/// Recomputed at the end of every Update for this instance, and read by the boom clear on the
	/// next frame, so a coin is paid only when a boom clear happens on the first frame after the
	/// top box moves inside the 0.2 margin.
	/// </summary>
	private bool s_InPowerBoomCoinRageState;

	/// <summary>
	/// These two flags belong to each instance. SetBoxState sets them from cell codes 4 and 5, and
	/// they are cleared whenever this line is cleared or reset.
	/// </summary>
	private bool s_IsBoomLine;
	private bool s_IsChainLine;
	/// <summary>
	/// Shared by all lines: a cleared chain line sets it, and the next top line found not to be a
	/// chain line clears it.
	/// </summary>
	private static bool s_InChainState = false;


	[SerializeField]
	private Line m_PreviousLine;

    [SerializeField]
    private int m_Index;
    public int Index
    {
        get { return m_Index; }
    }


    /// <summary>
    /// Boom clears still pending, shared by every line; each boom clear in Update takes one off.
    /// </summary>
    private static int m_BoomLine = 0;
    /// <summary>
    /// Total right after the last GetBoomLineCount, kept when m_BoomLine reaches zero; at that
    /// point it sizes the global knockback, e.g. a total of 7 gives 0.7 and 12 is capped at 1.
    /// </summary>
    private static int m_LastBoomLine=0;
    /// <summary>
    /// One countdown shared by every Line, so boom clears are paced across all lines, not per line.
    /// </summary>
    private static Countdown m_BoomCountDown = new Countdown(0.02f);


    /// <summary>
    /// Editor context-menu hook that queues 27 boom clears.
    /// </summary>
    [ContextMenu("boom test")]
    private void Boom()
    {
        GetBoomLineCount(27);
    }

    /// <summary>
    /// Adds to the pending count instead of replacing it.
    /// </summary>
    public static void GetBoomLineCount(int count)
    {
        m_BoomLine += count;
        m_LastBoomLine = m_BoomLine;
    }

    /// <summary>
    /// Called from LineSpwan.AllLineReset; it leaves the static boom count and chain state as they
    /// are.
    /// </summary>
    public void LineBoomAndReset()
    {
        foreach (var item in m_BoxArray)
        {
            item.ResetBoom();
        }

        if (!MapData.Ins.IsEmpty(m_Index))
        {
            MapData.Ins.CleanLine(m_Index);
        }

        s_IsBoomLine = false;
        s_IsChainLine = false;

        s_LineType = LINETYPE.NORMAL;
    }

    /// <summary>
    /// A hit on this line places the box in the same column of the previous line, not this one.
    /// </summary>
    public void BeHit(int index)
    {
        m_PreviousLine.GetBox(index);
    }

    Vector3 s_JustFeedBoxPos = Vector3.zero;
    /// <summary>
    /// Set by SetBoxState from cell codes; on a full clear it picks the sound, and it returns to
    /// NORMAL after any clear or reset.
    /// </summary>
    LINETYPE s_LineType = LINETYPE.NORMAL;

    /// <summary>
    /// Marks the cell in MapData first, so the IsFull checks below already include this box.
    /// </summary>
    public void GetBox(int index)
    {
        s_JustFeedBoxPos = m_BoxArray[index].transform.position;
        MapData.Ins.SetPoint(index, m_Index);

        if (MapData.Ins.IsFull(m_Index))
        {
            ComboData.Ins.NewCombo(s_JustFeedBoxPos);
        }

        // With no boom clears pending, a box that leaves the line incomplete ends the combo, and
        // any stored power is spent: the line's cells are wiped and the box is never shown.
        if (!MapData.Ins.IsFull(m_Index) && m_BoomLine==0)
        {
            ComboData.Ins.ComboOver();
            ScoreLevel.Ins.ComboBreak();

            if (PowerData.Ins.Power>0)
            {
                MapData.Ins.CleanLine(m_Index);

                GetBoomLineCount(PowerData.Ins.Power);

                // Shake width is 0.005 per power point, capped at 0.03: power 4 gives 0.02 and
                // power 10 gives 0.03; the knockback caps at 5.
                CameraShakeBridge.Ins.Shake(Mathf.Min(PowerData.Ins.Power * 0.005f, 0.03f), 0.7f);

                BottomSpeedManager.Ins.KnockBack(Mathf.Min(PowerData.Ins.Power, 5));

                return;
            }
        }

        m_BoxArray[index].Show(1);
    }

    /// <summary>
    /// Power release not tied to a line. It does nothing outside gameplay and always ends the
    /// combo; the release itself happens only with positive power and no boom clears pending.
    /// </summary>
    public static void Explode()
    {
        if (!GameProcess.Ins.IsGamming)
            return;

        ComboData.Ins.ComboOver();

        ScoreLevel.Ins.ComboBreak();

        if (PowerData.Ins.Power > 0 && m_BoomLine <= 0)
        {
            //消除所有子弹
            Bullet.ClearBullets();

            GetBoomLineCount(PowerData.Ins.Power);

            CameraShakeBridge.Ins.Shake(Mathf.Min(PowerData.Ins.Power * 0.005f, 0.03f), 0.7f);

            BottomSpeedManager.Ins.KnockBack(Mathf.Min(PowerData.Ins.Power,5));
        }

    }



	public void SetPreviousLine(Line line)
	{
		this.m_PreviousLine = line;
	}
	
	public void SetIndex(int index)
	{
		this.m_Index = index;
	}



	public void Update()
	{

        //链行判定
        if(s_InChainState)
        {
            // The chain window is the top box being less than 0.3 beyond TopWall z, wider than the
            // 0.2 used for boom clears; a chain clear returns, so it skips the full-line and boom
            // checks for this frame.
            if(TopBoxPos.PosiztionZ-0.3f<TopWall.Position.z && MapData.Ins.IsTop(m_Index))
            {
                if (s_IsChainLine)
                {
                    s_IsBoomLine = false;
                    s_IsChainLine = false;

                    foreach (var item in m_BoxArray)
                    {
                        item.ComboBoom();
                    }

                    MapData.Ins.CleanLine(m_Index);

                    GameProcess.Ins.GetScore();

                    TopPosManager.Ins.KnockBack(Mathf.Min(0.005f * ComboData.Ins.ComboCount, 0.08f));

                    s_LineType = LINETYPE.NORMAL;

                    return;
                }
                else
                {
                    // The first top line that is not a chain line ends the chain.
                    s_InChainState = false;
                }
            }
        }





        //满行判定
		if( MapData.Ins.IsFull(m_Index) && MapData.Ins.IsTop(m_Index))
		{
			MapData.Ins.CleanLine(m_Index);

			// A boom line queues one boom clear only if the line at the next index is not also
			// full.
			if(s_IsBoomLine && !MapData.Ins.IsFull(m_Index+1))
			{
				GetBoomLineCount(1);
				BottomSpeedManager.Ins.StopLittleTime(0.1f);
			}

			s_IsBoomLine = false;

			foreach(var item in m_BoxArray)
			{
				item.Boom();
			}

            GameProcess.Ins.GetScore();
			LineBreakCount++;

			// Caps move from 0.08 to 0.07 as GameTime goes from 30 to 75; e.g. with combo 10 the
			// top knockback is min(0.07, cap) = 0.07, and at GameTime 30 the bottom knockback is
			// min(0.4 + 0.2, 0.8) = 0.6.
			TopPosManager.Ins.KnockBack(Mathf.Min(0.05f + 0.002f*ComboData.Ins.ComboCount, Mathf.Lerp(0.08f, 0.07f, Mathf.Clamp01((GameProcess.Ins.GameTime-30f)/45f))));
            BottomSpeedManager.Ins.KnockBack(Mathf.Min(Mathf.Lerp(0.4f,0.3f, Mathf.Clamp01((GameProcess.Ins.GameTime-30f)/45f)) + 0.02f * ComboData.Ins.ComboCount, 0.8f));

			if(Archive.Voice)
			{
                if (s_LineType == LINETYPE.REDBLOCK)
                {
                    AudioManager.Ins.PlayRedBlock();
                }
                else
                {
                    m_Sound.Play();
                }
			}

            s_LineType = LINETYPE.NORMAL;

            //链行标记置为true
            if (s_IsChainLine)
            {
                // Chain state begins only after a full chain line has been cleared here or by a
                // boom clear below.
                s_InChainState = true;
                s_IsChainLine = false;
            }
		}

        // Boom clears take the top line whether or not it is full, at most one each time the
        // shared countdown expires.
        if (TopBoxPos.PosiztionZ - 0.2f < TopWall.Position.z && MapData.Ins.IsTop(m_Index) && m_BoomLine > 0)
        {
            if(m_BoomCountDown.IfCountdownOverThenFlush)
            {
                s_IsBoomLine = false;

                if(Application.loadedLevelName!="Teach"&&s_InPowerBoomCoinRageState)
                {
                    // No coin is paid in the scene named "Teach".
                    PowerReleaseCoinRage.Ins.EmitCoin(1);

                    CoinData.Ins.FUNC_GetCoin(1);

                    s_InPowerBoomCoinRageState = false;
                }

                foreach (var item in m_BoxArray)
                {
                    item.ComboBoom();
                }

                MapData.Ins.CleanLine(m_Index);

                GameProcess.Ins.GetScore();



                // Once the last pending boom clear is done, the bottom gets a global knockback
                // sized from m_LastBoomLine.
                m_BoomLine -= 1;
                if (m_BoomLine == 0)
                {
                    BottomSpeedManager.Ins.GlobalKnockBack(Mathf.Min(1f, m_LastBoomLine * 0.1f));
                }
                TopPosManager.Ins.KnockBack(0.2f);



                BottomSpeedManager.Ins.SetBelowSpeed(0);

                //boom后对摄像头进行小幅度震动
                if( CameraShakeBridge.Ins.ShakeWidth < 0.005f)
                {
                CameraShakeBridge.Ins.Shake(0.005f,0.3f);
                }

                // Power falls once per boom clear.
                PowerData.Ins.PowerDown();
                LightColor.Ins.PowerRelease();

                // Draws one attack line from the world origin to this line's position.
                PowerfulAttackLinePool.Ins.SwitchOnOneNode(new Vector3[] { Vector3.zero, m_Trans.position });

                if (Archive.Voice)
                {
                    m_Sound.Play();
                }

                s_LineType = LINETYPE.NORMAL;

                //链行标记置为true
                if (s_IsChainLine)
                {
                    s_InChainState = true;
                    s_IsChainLine = false;
                }
            }
          

        }


        if(TopBoxPos.PosiztionZ-0.2f>=TopWall.Position.z && m_BoomLine>0)
        {
            s_InPowerBoomCoinRageState = true;
        }
        else
        {
            s_InPowerBoomCoinRageState = false;
        }
	}

	/// <summary>
	/// source must have at least as many entries as m_BoxArray. Value 0 hides a box, and any other
	/// value shows it with that value. Codes 2, 3, 5 and 6 overwrite the line type, so the
	/// rightmost special cell wins. The boom and chain flags are only ever set here, never cleared.
	/// </summary>
	public void SetBoxState(int[] source)
	{
		for(int i=0;i<m_BoxArray.Length;i++)
		{
			if(source[i]==0)
			{
				m_BoxArray[i].Hide();
			}
			else
			{
				//Normal
				m_BoxArray[i].Show(source[i]);

                //IS RED BLOCK
				if(source[i]==2)
				{
                    s_LineType = LINETYPE.REDBLOCK;
				}

                //IS RANDOM COIN
                if (source[i] == 3)
                {
                    s_LineType = LINETYPE.RANDOMCOIN;
                }

                //IS BOOM BLOCK
                if (source[i] == 4)
                {
                    s_IsBoomLine = true;
                }

                if (source[i] == 5)
                {
                    s_LineType = LINETYPE.CHAINBLOCK;

                    s_IsChainLine = true;
                }

                if(source[i]==6)
                {
                    s_LineType = LINETYPE.FIREWORKS;
                }
			}
		}

	}

    private Transform _m_Trans;
    private Transform m_Trans 
    {
        get
        {
            if (_m_Trans == null)
                _m_Trans = transform;

            return _m_Trans;
        }
    }

	private AudioSource _m_Sound;
	private AudioSource m_Sound 
	{
		get
		{
			if(_m_Sound == null)
				_m_Sound = GetComponent<AudioSource>();
			
			return _m_Sound;
		}
	}

    /// <summary>
    /// Reaching the LineEnd layer hands this line back to LineSpwan to be reused as the newest
    /// line.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("LineEnd"))
        {
            LineSpwan.Ins.LineReset(this);
        }
    }
}
