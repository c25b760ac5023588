/*
 * Counts a combo against a countdown. Each NewCombo restarts the countdown, adds one, powers up
 * ScoreLevel, powers up PowerData at every eighth combo, then raises ComboGet with the count and
 * position. When the countdown runs out with a combo running, Update calls ComboOver, which resets
 * the count, level and countdown. Init creates the countdown, so it must run before NewCombo or
 * Update. Close and Open gate NewCombo.
 */
using UnityEngine;
using NortaLix;

public class ComboData : MonoBehaviour {
    public VoidDelegate ComboTen;
    public VoidIntV3Delegate ComboGet;

    #region close and open
    private bool s_IsClose = false;
    #endregion

    #region ComboCount
    public int ComboCount { get { return m_ComboCount; } }
    #endregion
    private int m_ComboCount;

    private Countdown m_Countdown;
    public float TimeLeft { get { return m_Countdown.TimeLeft; } }
    public float TimeLeftRatio { get { return m_Countdown.TimeLeftRatio; } }

    private VoidIntDelegate m_ComboOverEvent;

    private int m_LastComboLevel;

    public static ComboData Ins = null;
    void Awake() {
        Ins = this;
    }

    public void Init(float interval) {
        m_ComboCount = 0;
        m_Countdown = new Countdown(interval * -2f, interval);
    }

    public void ClearComboData() {
        m_ComboCount = 0;
        m_LastComboLevel = 0;
        m_Countdown.CountDownOverRightNow();
    }

    public void NewCombo(Vector3 pos) {
        if (s_IsClose)
            return;
        m_Countdown.FlushLastTime();
        m_ComboCount++;

        ScoreLevel.Ins.PowerUp();
        // Integer division gives the level: counts 1–7 give 0 and 8–15 give 1. PowerData therefore
        // powers up once at 8, 16, 24 and so on, and m_LastComboLevel stops repeats within a
        // level.
        if (m_ComboCount / 8 > m_LastComboLevel) {
            m_LastComboLevel = m_ComboCount / 8;
            PowerData.Ins.PowerUp();
        }

        if (null != ComboGet)
            ComboGet(m_ComboCount, pos);
    }

    public void ComboOver() {
        if (null != m_ComboOverEvent)
            m_ComboOverEvent(m_ComboCount);

        // The event runs before m_ComboCount is zeroed, so a listener receives the final count.
        m_Countdown.CountDownOverRightNow();
        m_ComboCount = 0;
        m_LastComboLevel = 0;
    }

    public void Close() {
        s_IsClose = true;
    }
    public void Open() {
        s_IsClose = false;
    }

    void Update() {
        // The m_ComboCount > 0 test stops ComboOver from running every frame once the combo is
        // already reset.
        if (m_ComboCount > 0 && m_Countdown.TimeLeft <= 0f)
            ComboOver();
    }
}
