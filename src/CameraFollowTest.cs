/*
 * Copies two scene transforms' positions into the CameraFollow every frame, so it follows the
 * point halfway between them.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class CameraFollowTest : MonoBehaviour
{
    public CameraFollow cameraFollow;
    public Transform origin;
    public Transform focus;
    // Update is called once per frame
    void Update()
    {
        cameraFollow.OriginPoint = origin.position;
        cameraFollow.FocusPoint = focus.position;
    }

    #region component

    Transform _m_Transform;
    Transform m_Transform { get { return _m_Transform == null ? (_m_Transform = transform) : _m_Transform; } }

    #endregion
}
