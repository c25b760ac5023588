/*
 * Context-menu helper that starts a shake on the assigned CameraShake with the width and duration
 * set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class CameraShakeTest : MonoBehaviour
{
    public CameraShake cs;

    public float width;
    public float timeLength;

    [ContextMenu("shake")]
    public void Shake()
    {
        cs.Shake(width, timeLength);
    }

    #region component

    Transform _m_Transform;
    Transform m_Transform { get { return _m_Transform == null ? (_m_Transform = transform) : _m_Transform; } }

    #endregion
}
