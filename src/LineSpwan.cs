/*
 * Runs the pool of child Line objects as a moving queue. Each Line that reaches the end gets the
 * next running index and is placed on MonsterBottom by that index. It is then filled with a fresh
 * cell array, which is also appended to MapData, and linked to the line recycled before it. The
 * class also serves as a singleton that passes speed, force and offset calls on to MonsterBottom.
 */
using UnityEngine;
using NortaLix;

public class LineSpwan : MonoBehaviour 
{
	//Pattern
    private Line[] m_LineArray;

	//BottomTransform
	[SerializeField]
	private MonsterBottom m_Bottom;


	//LineIndex
	[SerializeField]
	private int m_CurntLineIndex;

	//ReceverLastLineBoxStateForInit
	[SerializeField]
	private Line m_LastLine;




	//Instance
	public static LineSpwan Ins=null;
	void Awake()
	{
		Ins = this;
	}

    //Particle
    public GameObject m_CoinPrefab;
    public GameObject m_BmobPrefab;
    public GameObject m_FireworksPrefab;
    public GameObject m_BoxParticlePrefab;

	void Start () 
	{
        // Collects the lines once; lines added later are not covered by AllLineReset.
        m_LineArray = GetComponentsInChildren<Line>();
	}



	//RunLastLineProcess
	public void LineReset(Line target)
	{
		target.SetIndex(m_CurntLineIndex);
		target.transform.localPosition = m_Bottom.GetLocalPosWithIndex(m_CurntLineIndex);

        //Init Data
        int[] cells = MonsterRoutineManager.Ins.GetNextArray();

        MapData.Ins.AddLine(cells);


		//Init Render
        target.SetBoxState(cells);
		
		// Linking to the line recycled just before makes BeHit fill lines in spawn order.
		target.SetPreviousLine(m_LastLine);
		m_LastLine = target;




		// The index only grows; MonsterBottom places index n at (n-1) intervals along z.
		m_CurntLineIndex++;
	}

    public void SetBottomSpeed(float speed)
    {
        m_Bottom.SetSpeed(speed);
    }

    public void SetBottomForce(float force)
    {
        m_Bottom.SetForce(force);
    }

    public void AddBottomPosOffset(float value)
    {
        m_Bottom.AddPosOffset(value);
    }


    public int LineCount
    {
        get
        {
            //减去第一个1
            return m_CurntLineIndex - 1;
        }
    }

    [ContextMenu("Reset")]
    public void AllLineReset()
    {
        for (int i = 0; i < m_LineArray.Length; i++)
        {
            m_LineArray[i].LineBoomAndReset();
        }
    }


    #region get transform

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

    #endregion
}
