using UnityEngine;

namespace NortaLix
{
    /// <summary>
    /// A timer on Time.time. The constructors read no engine state, so it can be built in field
    /// initialisers; it counts from the last flush.
    /// </summary>
    public class Countdown
    {
        private float m_LastTime;

        public float Intervale { get; set; }

        public Countdown(float interval) : this(0f, interval)
        {
        }

        public Countdown(float lastTime, float interval)
        {
            m_LastTime = lastTime;
            Intervale = interval;
        }

        /// <summary>
        /// Exactly 0 once over.
        /// </summary>
        public float TimeLeft
        {
            get { return Mathf.Max(0f, m_LastTime + Intervale - Time.time); }
        }

        public float TimeLeftRatio
        {
            get { return Intervale > 0f ? TimeLeft / Intervale : 0f; }
        }

        public bool IsCountdownOver
        {
            get { return TimeLeft <= 0f; }
        }

        public bool IfCountdownOverThenFlush
        {
            get
            {
                if (!IsCountdownOver) return false;
                FlushLastTime();
                return true;
            }
        }

        public void FlushLastTime()
        {
            m_LastTime = Time.time;
        }

        public void CountDownOverRightNow()
        {
            m_LastTime = Time.time - Intervale;
        }

        public void SetLeftTime(float left)
        {
            m_LastTime = Time.time + left - Intervale;
        }
    }
}
