/*
 * Each frame drives the TanKate child's z Euler angle from the wheel's Angle and keeps its other
 * two angles.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ScrollTest : MonoBehaviour
{
    [SerializeField]
    TanKate m_TanKate;
    [SerializeField]
    ScrollUpDown m_Scroll;
    void Update()
    {
        m_TanKate.ChildEulerAngles = m_TanKate.ChildEulerAngles.SetZ(m_Scroll.Angle);
    }

    #region component

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans == null ? (_m_Trans = transform) : _m_Trans; } }

    #endregion
}
