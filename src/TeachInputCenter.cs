/*
 * Turns tutorial touches and slides into gun fire for the lane the finger hint points at. Each
 * Update, TouchListener reads the screen touches and calls TouchInput or SlideInput for a lane,
 * then SliderFireLauncher fires queued slide shots. An input counts only when it is of the current
 * mode's kind, on s_CurntKeyTouch, and after m_TouchCountdown.IfCountdownOverThenFlush passes. It
 * then takes the next key from TeachMonsterRoutineManager, moves the finger, and tells
 * TeachGameProcess through RightTouchInput. ChangeMode, called by TeachGameProcess, sets the mode,
 * a new key and the countdown timing.
 */
using UnityEngine;

public class TeachInputCenter : MonoBehaviour
{
    public static TeachInputCenter Ins = null;

    void Awake()
    {
        Ins = this;
    }

    int s_CurntKeyTouch = -1;
    /// <summary>
    /// Stays -1 until Start sets mode 1; no input is accepted while no mode branch matches.
    /// </summary>
    int s_CurntMode = -1;
    bool []m_TouchStateArray = new bool[4];
    Vector2 []m_TouchStartPos = new Vector2[4];
    int []m_LastSliderLevel = new int[4];
    /// <summary>
    /// Slide steps taken by the finger now down in each lane; reset whenever a new touch lands
    /// there.
    /// </summary>
    int []m_SliderCount = new int[4];
    NortaLix.Countdown m_TouchCountdown = new NortaLix.Countdown(0.15f);
    /// <summary>
    /// One countdown per lane, so queued slide shots in different lanes are paced independently.
    /// </summary>
    NortaLix.Countdown[] m_SlideCountDown = new NortaLix.Countdown[]
    {
        new NortaLix.Countdown(0.03f),
        new NortaLix.Countdown(0.03f),
        new NortaLix.Countdown(0.03f),
        new NortaLix.Countdown(0.03f)
    };

    /// <summary>
    /// Shots still to fire per lane after a slide; SliderFireLauncher counts each down to zero.
    /// </summary>
    int []m_SliderFireCount = new int[4];

    bool s_HasSetMode3Count;

    [SerializeField] Transform m_IntervalBottom;
    [SerializeField] Transform m_IntervalTop;

    /// <summary>
    /// Slide inputs allowed per finger landing; with 1, a finger must lift and land again before it
    /// can slide again.
    /// </summary>
    [SerializeField] int m_SliderMaxCount = 1;

    bool s_IsLock;
    int s_LastTouchCount;

    Transform _m_Transform;
    Transform m_Transform { get { return _m_Transform ?? (_m_Transform = transform); } }

    BoxCollider _m_BoxCollider;
    BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); } }

    Rigidbody _m_Rigidbody;
    Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); } }

    MeshRenderer _m_MeshRenderer;
    MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); } }

    public void TouchInput(int value)
    {
        if(TeachGameProcess.TeachIns.InChange)
        {
            return;
        }

        // Modes 1, 3 and 4 take taps, and mode 2 takes only slides. && short-circuits, so the
        // countdown is consulted only for the right mode and lane. The key advances only when
        // GunFire returns zero or more.
        if (s_CurntMode == 1 && value == s_CurntKeyTouch && m_TouchCountdown.IfCountdownOverThenFlush)
        {
            if(GunRoot.Ins.GunFire(value) < 0)
            {
                return;
            }

            s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
            YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
            YourFinger.Ins.HideAll();
            // Invoke runs ShowFinger by name on scaled time, so a pause delays the hint.
            Invoke("ShowFinger", 0.2f);
            TeachGameProcess.TeachIns.RightTouchInput();
        }
        else if(s_CurntMode == 3 && value == s_CurntKeyTouch && m_TouchCountdown.IfCountdownOverThenFlush)
        {
            if(GunRoot.Ins.GunFire(value) < 0)
            {
                return;
            }

            s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
            YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
            // Unlike modes 1 and 4, this branch does not hide the finger before moving it;
            // ShowFinger still runs 0.2 s later.
            Invoke("ShowFinger", 0.2f);
            TeachGameProcess.TeachIns.RightTouchInput();
        }
        else if(s_CurntMode == 4 && value == s_CurntKeyTouch && m_TouchCountdown.IfCountdownOverThenFlush)
        {
            if(GunRoot.Ins.GunFire(value) < 0)
            {
                return;
            }
            s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
            YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
            YourFinger.Ins.HideAll();
            Invoke("ShowFinger", 0.2f);
            TeachGameProcess.TeachIns.RightTouchInput();
        }
    }

    public void SlideInput(int value)
    {

        if(TeachGameProcess.TeachIns.InChange)
        {
            return;
        }
        if(s_CurntMode == 2 && value == s_CurntKeyTouch && m_TouchCountdown.IfCountdownOverThenFlush)
        {
            // A slide queues one shot per empty cell MapData reports for the lane. The shots fire
            // later through SliderFireLauncher, paced by that lane's countdown; for example, 3
            // empty cells give three shots.
            m_SliderFireCount[value] = MapData.Ins.GetEmptyCount(value);
            s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
            YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
            YourFinger.Ins.HideAll();
            Invoke("ShowFinger", 0.4f);
            TeachGameProcess.TeachIns.RightTouchInput();
        }

    }

    void ShowFinger()
    {
        YourFinger.Ins.Show();
    }

    void GetPower()
    {
        PowerData.Ins.SetPower(9);
    }

    // Use this for initialization
    void Start()
    {
        s_CurntMode = 1;
        // The first key is fetched here, so TeachMonsterRoutineManager.TeachIns must already be
        // set when this Start runs.
        s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
        YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
    }

    public void ChangeMode(int mode)
    {
        s_CurntMode = mode;
        s_CurntKeyTouch = TeachMonsterRoutineManager.TeachIns.NextTouchKey();
        YourFinger.Ins.SetTouchKey(s_CurntKeyTouch);
        // Mode 2 gets a 0.4 interval and the others 0.2; every mode sets 0.5 left on the
        // countdown. A value outside 1 to 4 keeps the old timing.
        switch(mode)
        {
            case 1:
            m_TouchCountdown.Intervale = 0.2f;
            m_TouchCountdown.SetLeftTime(0.5f);
            break;
            case 2:
            m_TouchCountdown.Intervale = 0.4f;
            m_TouchCountdown.SetLeftTime(0.5f);
            break;
            case 3:
            m_TouchCountdown.Intervale = 0.2f;
            m_TouchCountdown.SetLeftTime(0.5f);
            break;
            case 4:
            m_TouchCountdown.Intervale = 0.2f;
            m_TouchCountdown.SetLeftTime(0.5f);
            break;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Touches are read before queued shots fire, so a slide made this frame can fire its first
        // shot in the same frame.
        TouchListener();
        SliderFireLauncher();
    }

    /// <summary>
    /// A finger that lands in a lane (split as PhoneScreenInput splits it, the top fifth left out)
    /// is a touch input; one that then moves a slide step, the distance between the two interval
    /// marks, is a slide input, at most m_SliderMaxCount times until it is lifted.
    /// </summary>
    void TouchListener()
    {
        float interval = (m_IntervalTop.position - m_IntervalBottom.position).magnitude;
        // A fresh array each frame: any lane with no qualifying touch this frame counts as lifted,
        // so its next touch is a new landing.
        bool[] curntTouchState = new bool[4];
        foreach (Touch t in Input.touches)
        {
            if (t.position.y > Screen.height * .8f)
            {
                continue;
            }
            // GetAreaIndex must return 0 to 3 for every x passed here, or the array access throws.
            int lane = PhoneScreenInput.GetAreaIndex(t.position.x);
            curntTouchState[lane] = true;
            if (!m_TouchStateArray[lane])
            {
                m_TouchStartPos[lane] = t.position;
                m_SliderCount[lane] = 0;
                TouchInput(lane);
            }
            else if (m_SliderCount[lane] < m_SliderMaxCount && Mathf.Abs(t.position.y - m_TouchStartPos[lane].y) >= interval)
            {
                m_SliderCount[lane]++;
                SlideInput(lane);
            }
        }
        m_TouchStateArray = curntTouchState;
    }

    void SliderFireLauncher()
    {
        for(int i = 0; i < m_SliderFireCount.Length; i++)
        {
            // The lane's countdown is checked only while shots remain. Each pass fires regardless
            // of GunFire's result and spends one queued shot.
            if(m_SliderFireCount[i] > 0 && m_SlideCountDown[i].IfCountdownOverThenFlush)
            {
                GunRoot.Ins.GunFire(i);
                m_SliderFireCount[i]--;
            }
        }
    }
}
