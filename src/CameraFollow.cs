/*
 * Each frame eases the object toward the midpoint of OriginPoint and FocusPoint, which other
 * scripts set. The step is the distance divided by 10 and raised to 0.8, then clamped between the
 * minimum and maximum speeds times frame time. Far targets are therefore approached faster, but
 * never above m_MaxMoveSpeed per second. Closer than 0.01 it stops. With m_IgnoreZ the z gap is
 * dropped and z is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class CameraFollow : MonoBehaviour
{
    #region attribute

    Vector3 m_OriginPoint;
    /// <summary>
    /// The origin point.
    /// </summary>
    public Vector3 OriginPoint
    {
        get
        {
            return m_OriginPoint;
        }
        set
        {
            m_OriginPoint = value;
        }
    }

    Vector3 m_FocusPoint;
    /// <summary>
    /// The focus point.
    /// </summary>
    public Vector3 FocusPoint
    {
        get
        {
            return m_FocusPoint;
        }
        set
        {
            m_FocusPoint = value;
        }
    }

    [SerializeField]
    float m_MaxMoveSpeed;
    float m_MinMoveSpeed = 0.01f;
    float m_SleepLimit = 0.01f;

    [SerializeField]
    bool m_IgnoreZ = true;

    #endregion

    // Update is called once per frame
    void Update()
    {
        m_Trans_MoveToTarget();
    }

    #region component

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans == null ? (_m_Trans = transform) : _m_Trans; } }

    void m_Trans_MoveToTarget()
    {
        if (m_IgnoreZ)
        {
            Vector2 subPos = m_CurntTarget - m_Trans.position;
            float subLength = subPos.magnitude;
            if (subLength < m_SleepLimit) { return; }
            // A distance of 10 gives 1^0.8 = 1. At 60 fps with m_MaxMoveSpeed 30 the cap is 0.5,
            // so the step is 0.5.
            subLength = Mathf.Clamp(Mathf.Pow(subLength * 0.1f, 0.8f), m_MinMoveSpeed * Time.deltaTime, m_MaxMoveSpeed * Time.deltaTime);
            m_Trans.position += new Vector3(subPos.x, subPos.y, 0f).normalized * subLength;
        }
        else
        {
            Vector3 subPos = m_CurntTarget - m_Trans.position;
            float subLength = subPos.magnitude;
            if (subLength < m_SleepLimit) { return; }
            subLength = Mathf.Clamp(Mathf.Pow(subLength * 0.1f, 0.8f), m_MinMoveSpeed * Time.deltaTime, m_MaxMoveSpeed * Time.deltaTime);
            m_Trans.position += subPos.normalized * subLength;
        }
    }

    #endregion

    #region function

    Vector3 m_CurntTarget
    {
        get
        {
            return (m_OriginPoint + m_FocusPoint) / 2f;
        }
    }

    #endregion
}
