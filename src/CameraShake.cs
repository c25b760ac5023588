using UnityEngine;
using UnityEngine.UI;
using NortaLix;
using System;

/// <summary>
/// Jitters the local position around its start point, with the strength fading linearly to zero
/// over the shake time, and puts it back there once the shake is over.
/// </summary>
public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// 震动强度
    /// </summary>
    float m_ShakeWidth;
    /// <summary>
    /// 震动持续时间
    /// </summary>
    float m_TimeLength = -1f;
    /// <summary>
    /// 震动开始的世界时间
    /// </summary>
    float m_StartTime = -1f;
    float m_ShakeFPS = 60f;
    Countdown m_CountDown = new Countdown(1f / 60f);
    /// <summary>
    /// 原版镜头轴心点坐标
    /// </summary>
    Vector3 m_Origin;
    Vector2 m_LastOffset = Vector2.right;

    public void Shake(float width, float timeLength)
    {
        m_ShakeWidth = width;
        m_TimeLength = timeLength;
        // Calling again restarts the shake from full strength.
        m_StartTime = Time.time;
    }

    public void Shake(float width, float timeLength, float fps)
    {
        m_ShakeWidth = width;
        m_TimeLength = timeLength;
        m_StartTime = Time.time;
        m_CountDown.Intervale = 1f / fps;
        m_ShakeFPS = fps;
    }

    public float FPS
    {
        get { return m_ShakeFPS; }
        set
        {
            // An fps of zero gives an infinite interval.
            m_CountDown.Intervale = 1f / value;
            m_ShakeFPS = value;
        }
    }

    void Start()
    {
        // The rest position is captured once, so a parent moving the camera later is fine, but a
        // direct local move before Start is not.
        m_Origin = m_Trans.localPosition;
    }

    public float ShakeWidth
    {
        get
        {
            return m_ShakeWidth * (1f - (Time.time - m_StartTime) / m_TimeLength);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (s_IsInShakeState)
        {
            m_Trans_Shake();
        }
        else
        {
            m_Trans.localPosition = m_Origin;
        }
    }

    bool s_IsInShakeState
    {
        get
        {
            return (Time.time - m_StartTime) < m_TimeLength;
        }
    }

    #region component

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans == null ? (_m_Trans = transform) : _m_Trans; } }

    void m_Trans_Shake()
    {
        // A new offset is picked only on each countdown tick, which caps how often the jitter
        // changes.
        if (m_CountDown.IfCountdownOverThenFlush)
        {
            // Turning by 90 to 270 degrees keeps each new offset pointing roughly away from the
            // last one.
            float randomAngle = UnityEngine.Random.Range(Mathf.PI / 2f, Mathf.PI * 3f / 2f);
            m_LastOffset = VectorTool.VectorClockwiseRotate(m_LastOffset, randomAngle).normalized;
            m_Trans.localPosition = m_Origin + VectorTool.ToV3(m_LastOffset) * ShakeWidth;
        }
    }
    #endregion
}
