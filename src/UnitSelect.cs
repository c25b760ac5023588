/*
 * Polls the scroll rect each Update, turns its normalized horizontal position into a raw slot,
 * (int)(position × m_UnitCount), and invokes the event whenever that slot differs from the stored
 * one. Handlers then read GET_HorizontalUnitIndex, which is the slot minus one, and
 * GET_StagePosition. SET_ScrollRectWithUnitIndex runs the mapping the other way. A unit count of
 * zero or less turns off the listener, the index lookup and the index setter.
 */
using NortaLix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Maps the scroll rect's horizontal position to a unit index and raises an event when that index
/// changes.
/// </summary>
public class UnitSelect : MonoBehaviour
{
    #region functional

    [SerializeField]
    int m_UnitCount = -1;
    [SerializeField]
    UnityEngine.UI.ScrollRect m_ScrollRect;
    [SerializeField]
    Transform m_Stage;

    /// <summary>
    /// A plain public delegate field that subscribers join with += and leave with -=. It is invoked
    /// with no arguments, and only after the null check in the listener.
    /// </summary>
    public VoidDelegate EVENT_OnHrizontalUnitIndexChanged;

    /// <summary>
    /// Starting at -1 means the first Update after a listener subscribes fires the event for any
    /// non-negative position, because those all give a raw slot of 0 or more.
    /// </summary>
    int s_LastHorizontalUnitIndex = -1;

    #endregion functional

    #region Game Function

    [ContextMenu("Set scroll rect with unit index 3")]
    void TEST_SET_ScrollRectWithUnitIndex()
    {
        SET_ScrollRectWithUnitIndex(3);
    }

    public void SET_ScrollRectPos(Vector3 position)
    {
        m_ScrollRect.transform.position = position;
    }

    public void SET_ScrollRectWithUnitIndex(int index)
    {
        // The index is shifted by one to match the -1 in GET_HorizontalUnitIndex, then centered in
        // its slot. With 10 units, index 3 gives 0.4 + 0.05 = 0.45.
        index += 1;
        // Checked before dividing by m_UnitCount, so a zero count cannot produce an infinite or
        // NaN position.
        if (m_UnitCount <= 0)
        {
            return;
        }
        // Normalized positions from this call can exceed 1 for high indexes.
        SET_ScrollRectPosWithHorizontalNormalizedPosition((float)index / m_UnitCount + 0.5f / m_UnitCount);
    }

    public void SET_ScrollRectPosWithHorizontalNormalizedPosition(float position)
    {
        // The event does not fire here. The new position is only noticed on the next Update poll.
        m_ScrollRect.horizontalNormalizedPosition = position;
    }

    public float GET_HorizontalNormalizedPosition
    {
        get { return m_ScrollRect.horizontalNormalizedPosition; }
    }

    public int GET_HorizontalUnitIndex
    {
        get
        {
            if (m_UnitCount <= 0)
            {
                // With no units it returns the count itself, which is zero or negative.
                return m_UnitCount;
            }
            if (m_ScrollRect.horizontalNormalizedPosition >= 1f)
            {
                // Position 1 would give m_UnitCount − 1, so it is held to the last index reached
                // below 1.
                return m_UnitCount - 2;
            }
            // Truncation picks the slot. With 10 units, 0.45 gives 4.5, then 4, then index 3. Any
            // position below 0.1 gives -1.
            return (int)(m_ScrollRect.horizontalNormalizedPosition * m_UnitCount) - 1;
        }
    }

    /// <summary>
    /// Read every LateUpdate by units that are on stage, so moving m_Stage moves them too.
    /// </summary>
    public Vector3 GET_StagePosition { get { return this.m_Stage.transform.position; } }

    void Update()
    {
        llone_HorizontalUnitIndexListener();
    }

    #endregion Game Function

    #region logic

    void llone_HorizontalUnitIndexListener()
    {
        if (m_UnitCount <= 0)
        {
            return;
        }
        // The comparison uses the raw slot without the -1 offset, which is fine for detecting
        // changes. The last slot is not stored until a listener exists.
        if (EVENT_OnHrizontalUnitIndexChanged != null && s_LastHorizontalUnitIndex != (int)(m_ScrollRect.horizontalNormalizedPosition * m_UnitCount))
        {
            EVENT_OnHrizontalUnitIndexChanged();
            // The slot is recomputed after the handlers run. If a handler moves the scroll rect,
            // the new slot is stored and no second event fires for it.
            s_LastHorizontalUnitIndex = (int)(m_ScrollRect.horizontalNormalizedPosition * m_UnitCount);
        }
    }

    #endregion logic

    #region auto generated attribute

    #region Transform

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
