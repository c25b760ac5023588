/*
 * Exposes the root's world position plus one serialized child's world position and local Euler
 * angles, so other scripts can turn or move that child.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class TanKate : MonoBehaviour
{
    #region attribute

    [SerializeField]
    Transform m_ChildTrans;

    public Vector3 Position
    {
        get
        {
            return m_Trans.position;
        }
    }

    public Vector3 ChildEulerAngles
    {
        get
        {
            return m_ChildTrans.localEulerAngles;
        }
        set
        {
            // Replaces all three angles at once, so callers read the current value, change z and
            // write it back.
            m_ChildTrans.localEulerAngles = value;
        }
    }

    public Vector3 ChildPosition
    {
        get
        {
            return m_ChildTrans.position;
        }
        set
        {
            m_ChildTrans.position = value;
        }
    }

    #endregion

    #region component

    Transform _m_Trans;
    Transform m_Trans { get { return _m_Trans == null ? (_m_Trans = transform) : _m_Trans; } }

    #endregion
}
