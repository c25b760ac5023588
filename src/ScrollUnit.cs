/*
 * One selectable unit in a horizontal picker, driven by UnitSelect's index-changed event. When the
 * reported index matches m_MyIndex, the unit reparents under the UnitSelect, moves to the last
 * sibling so it draws on top, and targets scale 2.5. When the index moves away, it returns to its
 * start parent and local position and targets scale 1. In LateUpdate the scale eases toward the
 * target, and while on stage the position is pinned to the stage position. Start must have run
 * before an event arrives, so the start parent and position are recorded.
 */
using NortaLix;
using UnityEngine;

public class ScrollUnit : MonoBehaviour
{
    #region functional

    const float STAGE_SCALE = 2.5f;
    const float NORMAL_SCALE = 1f;
    const float SCALE_ACC = 5f;

    /// <summary>
    /// Makes each transition happen once, so repeated events with no change for this unit do not
    /// reparent it again.
    /// </summary>
    bool m_IsOnStage = false;
    float m_TargetScale = NORMAL_SCALE;
    float m_CurentScale = NORMAL_SCALE;
    Vector3 m_StartLocalPosition;
    Transform m_StartParent;

    /// <summary>
    /// Must be set in the inspector to the index UnitSelect reports for this unit.
    /// </summary>
    [SerializeField]
    int m_MyIndex = -1;
    [SerializeField]
    UnitSelect m_UnitSelect;

    #endregion functional

    #region Game Function

    void Start()
    {
        m_StartLocalPosition = m_Transform.localPosition;

        // Unsubscribed again in OnDestroy.
        m_UnitSelect.EVENT_OnHrizontalUnitIndexChanged += llone_OnUnitSelectTargetChanged;

        m_StartParent = m_Transform.parent;
    }

    void LateUpdate()
    {
        llone_ScaleUpdate();
        llone_PositionUpdate();
    }

    void OnDestroy()
    {
        m_UnitSelect.EVENT_OnHrizontalUnitIndexChanged -= llone_OnUnitSelectTargetChanged;
    }

    #endregion Game Function

    #region logic

    void llone_OnUnitSelectTargetChanged()
    {
        if (m_UnitSelect.GET_HorizontalUnitIndex == m_MyIndex && false == m_IsOnStage)
        {
            m_TargetScale = STAGE_SCALE;
            m_IsOnStage = true;
            // SetParent keeps the world position here; LateUpdate then moves the unit onto the
            // stage.
            this.m_Transform.SetParent(m_UnitSelect.transform);
            this.m_Transform.SetAsLastSibling();
        }
        else if (m_UnitSelect.GET_HorizontalUnitIndex != m_MyIndex && true == m_IsOnStage)
        {
            m_TargetScale = NORMAL_SCALE;
            m_IsOnStage = false;
            this.m_Transform.SetParent(m_StartParent);
            // The local position recorded in Start is restored after the parent change, which kept
            // the world position.
            this.m_Transform.localPosition = m_StartLocalPosition;
        }
    }
    void llone_ScaleUpdate()
    {
        if (m_CurentScale != m_TargetScale)
        {
            float gap = m_TargetScale - m_CurentScale;
            // Snaps once the gap fits in this frame's threshold. With gap.Length() = 1.5 the
            // factor is 1 - 1/1.75 ≈ 0.43, so at 60 fps the threshold is about 0.137 and the step
            // is about 0.208.
            if (gap.Length() <= Time.deltaTime * SCALE_ACC * (1f + (1f - 1f / (gap.Length() * 0.5f + 1f)) * 1.5f))
            {
                m_CurentScale = m_TargetScale;
            }
            else
            {
                m_CurentScale += gap.Normal() * Time.deltaTime * SCALE_ACC * (1f + (1f - 1f / (gap.Length() * 0.5f + 1f)) * 3.5f);
            }
        }

        // Written every frame, even when unchanged, and uniformly on all three axes.
        m_Transform.localScale = Vector3.one * m_CurentScale;
    }
    void llone_PositionUpdate()
    {
        if (m_IsOnStage)
        {
            // Set in LateUpdate, so it comes after movement done in Update during the same frame.
            m_Transform.position = m_UnitSelect.GET_StagePosition;
        }
    }

    #endregion logic

    #region auto generated attribute

    #region Transform

    /// <summary>
    /// Each accessor looks its component up on first use and caches it. A missing component returns
    /// null and is looked up again on the next call.
    /// </summary>
    Transform _m_Transform;

    Transform m_Transform
    {
        get { return _m_Transform == null ? (_m_Transform = transform) : _m_Transform; }
    }

    #endregion Transform

    #region BoxCollider

    BoxCollider _m_BoxCollider;

    BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider == null ? (_m_BoxCollider = GetComponent<BoxCollider>()) : _m_BoxCollider; }
    }

    #endregion BoxCollider

    #region Rigidbody

    Rigidbody _m_Rigidbody;

    Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody == null ? (_m_Rigidbody = GetComponent<Rigidbody>()) : _m_Rigidbody; }
    }

    #endregion Rigidbody

    #region MeshRenderer

    MeshRenderer _m_MeshRenderer;

    MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer == null ? (_m_MeshRenderer = GetComponent<MeshRenderer>()) : _m_MeshRenderer; }
    }

    #endregion MeshRenderer

    #region ParticleSystem

    ParticleSystem _m_ParticleSystem;

    ParticleSystem m_ParticleSystem
    {
        get { return _m_ParticleSystem == null ? (_m_ParticleSystem = GetComponent<ParticleSystem>()) : _m_ParticleSystem; }
    }

    #endregion ParticleSystem

    #region ParticleSystemRenderer

    ParticleSystemRenderer _m_ParticleSystemRenderer;

    ParticleSystemRenderer m_ParticleSystemRenderer
    {
        get { return _m_ParticleSystemRenderer == null ? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()) : _m_ParticleSystemRenderer; }
    }

    #endregion ParticleSystemRenderer

    #region RectTransform

    RectTransform _m_RectTransform;

    RectTransform m_RectTransform
    {
        get { return _m_RectTransform == null ? (_m_RectTransform = GetComponent<RectTransform>()) : _m_RectTransform; }
    }

    #endregion RectTransform

    #region Image

    UnityEngine.UI.Image _m_Image;

    UnityEngine.UI.Image m_Image
    {
        get { return _m_Image == null ? (_m_Image = GetComponent<UnityEngine.UI.Image>()) : _m_Image; }
    }

    #endregion Image

    #region Text

    UnityEngine.UI.Text _m_Text;

    UnityEngine.UI.Text m_Text
    {
        get { return _m_Text == null ? (_m_Text = GetComponent<UnityEngine.UI.Text>()) : _m_Text; }
    }

    #endregion Text

    #region Button

    UnityEngine.UI.Button _m_Button;

    UnityEngine.UI.Button m_Button
    {
        get { return _m_Button == null ? (_m_Button = GetComponent<UnityEngine.UI.Button>()) : _m_Button; }
    }

    #endregion Button

    #endregion auto generated attribute end
}
