/*
 * Virtual scroll wheel driven by touch. While a touch lies in the rectangle between _m_RectLT and
 * _m_RectRB, vertical finger movement turns m_Angle by 90 degrees per full rect height times
 * m_InputRatio, negated when clockwise. On release, the average of the last five speed samples
 * becomes a flywheel speed. That speed is added each frame and decays by m_ResistanceRatio per
 * second. Update runs touch state, then angle, then the speed sample, and only then stores
 * m_LastAngle.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ScrollUpDown : MonoBehaviour
{
    #region attribute

    public float m_InputRatio = 1f; // 这个是表示手指动一点屏幕，这个对象可以动的⻆度为多少。（通过访问层级讲就是表示真实的物理触控和虚拟的滚轮的触控手感的实验参数）
    public bool m_IsClockwise = true;
    public float m_ResistanceRatio = 0.1f; // 这个是表示这个虚拟滚轮转动时的惯性阻⼒，值越⼤阻⼒越⼤，滚轮就越受触控者的影响
    [SerializeField]
    Transform _m_RectLT; // 滚动区域的左上点
    [SerializeField]
    Transform _m_RectRB; // 滚动区域的右下点

    #endregion

    void Update()
    {
        l_TouchListener();
        l_AngleUpdate();
        l_SpeedBufferUpdate();
        m_LastAngle = m_Angle;
    }

    #region component

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans == null ? (_m_Trans = transform) : _m_Trans; } }

    #endregion

    #region function

    float[] m_SpeedBuffer = new float[5];

    private bool s_IsInTouch; // 触控监听器的标识控制器，除了控制所在的函数被限制调用以外，还控制上下两个函数所作用的方向
    Vector2 m_LastInputPos; // 每帧更新的上一帧的输⼊量
    Vector2 m_TouchPos; // the touch found inside the area
    float m_Angle; // 被这个类控制的物体的控制参数
    float m_LastAngle; // ⻆度的上⼀帧缓存
    float m_Speed; // 滚轮的旋转速度

    public float Angle
    {
        get
        {
            return m_Angle;
        }
    }

    void l_TouchListener()
    {
        bool isIn = false;
        // Only the first touch inside the area counts. Its screen-pixel position is compared
        // directly with the corners' world positions.
        foreach (Touch t in Input.touches)
        {
            if (m_Rect_IsIn(t.position))
            {
                isIn = true;
                m_TouchPos = t.position;
                break;
            }
        }
        if (isIn != s_IsInTouch) // 当前状态与上一帧状态不同
        {
            if (!s_IsInTouch) // 上⼀帧没有触控，这⼀帧有触控
            {
                m_Flywheel_Stop();
                // The drag follows the touch that was found inside the area.
                m_LastInputPos = m_TouchPos;
                m_LastAngle = m_Angle;
            }
            else
            {
                // On release, the buffered average becomes the coast speed.
                m_Flywheel_GetSpeed();
                m_LastInputPos = Vector2.zero;
            }
            s_IsInTouch = !s_IsInTouch;
        }
    }

    void l_AngleUpdate()
    {
        if (s_IsInTouch)
        {
            // Rect height 400 and a 100-pixel upward move give 100/400 × 90 = 22.5 degrees before
            // m_InputRatio and the sign. On the first touched frame the move is 0, because
            // m_LastInputPos was just set to the touch.
            float inputMove = (m_TouchPos - m_LastInputPos).y / m_Rect_Height() * 90f * m_InputRatio;
            if (m_IsClockwise) { inputMove *= -1f; }
            m_Angle += inputMove;
        }
        else
        {
            m_Angle += m_Speed;
            m_Flywheel_SpeedUpdate();
            
        }
        // Keeps the drag relative from frame to frame; with no touch inside, m_TouchPos still
        // holds the last one.
        m_LastInputPos = m_TouchPos;
    }

    void l_SpeedBufferUpdate()
    {
        // Deg/frame is converted to deg/sec and scaled by 1/100, while l_AngleUpdate adds m_Speed
        // per frame; the two units differ. A frame where no time passed (time scale 0) gives no
        // speed.
        if (Time.deltaTime > 0f) m_SpeedBuffer_Push((m_Angle - m_LastAngle) / Time.deltaTime / 100f);
    }

    bool m_Rect_IsIn(Vector2 pos)
    {
        bool isIn = false;
        // Points must lie strictly between the corners, so a point exactly on an edge counts as
        // outside.
        if (pos.x > _m_RectLT.position.x) { if (pos.x < _m_RectRB.position.x) { if (pos.y > _m_RectRB.position.y) { if (pos.y < _m_RectLT.position.y) { isIn = true; } } } }
        return isIn;
    }
    float m_Rect_Height()
    {
        return _m_RectLT.position.y - _m_RectRB.position.y;
    }

    #region 虚拟机⾻

    void m_Flywheel_Stop()
    {
        m_Speed = 0;
        m_SpeedBuffer_Clean();
    }
    void m_Flywheel_GetSpeed()
    {
        m_Speed = m_SpeedBuffer_AverageSpeed();
    }
    void m_Flywheel_SpeedUpdate()
    {
        // With ratio 0.1 at 60 fps the speed is multiplied by about 0.9983 each frame.
        m_Speed *= (1f - m_ResistanceRatio * Time.deltaTime);
    }

    #endregion

    #region 缓存

    /// <summary>
    /// Shifts older samples toward index 0 and writes the newest at the end, keeping the last five.
    /// </summary>
    void m_SpeedBuffer_Push(float value)
    {
        for (int i = 0; i < m_SpeedBuffer.Length - 1; ++i)
        {
            m_SpeedBuffer[i] = m_SpeedBuffer[i + 1];
        }
        m_SpeedBuffer[m_SpeedBuffer.Length - 1] = value;
    }
    float m_SpeedBuffer_AverageSpeed()
    {
        float totalSpeed = 0f;
        for (int i = 0; i < m_SpeedBuffer.Length; ++i)
        {
            totalSpeed += m_SpeedBuffer[i];
        }
        // Averages all five slots, so a release within five frames of touching includes the zeros
        // written at touch start.
        return totalSpeed / m_SpeedBuffer.Length;
    }
    void m_SpeedBuffer_Clean()
    {
        for (int i = 0; i < m_SpeedBuffer.Length; ++i)
        {
            m_SpeedBuffer[i] = 0f;
        }
    }

    #endregion

    #endregion
}
