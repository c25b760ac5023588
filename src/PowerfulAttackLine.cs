/*
 * Pooled UI line effect. SwitchOn moves it to a given position, shows its Image and sets alpha to
 * 1. Update then lowers alpha by 3 per second and calls SwitchOff once alpha drops below 0. Only
 * the first frame after switching on uses FLASH_COLOR; later frames use NORMAL_COLOR. StartUp and
 * SwitchOff both leave it hidden with the flash marker reset to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class PowerfulAttackLine : MonoBehaviour, PoolNode
{
    const float ALPHA_ACC = -3f;
    const float MIN_ALPHA = 0f;

    [SerializeField]
    Color FLASH_COLOR;
    [SerializeField]
    Color NORMAL_COLOR;

    bool s_IsOn = false;
    /// <summary>
    /// 2 means the flash has not run yet. It is set to 0 on the first frame after switching on, so
    /// only that frame uses FLASH_COLOR.
    /// </summary>
    int s_LastIsOn = 2;
    float s_CurntAlpha = 0f;

    [ContextMenu("SwitchOn Test")]
    void SwitchOnTest()
    {
        SwitchOn(Vector3.one, Vector3.zero);
    }

    public void StartUp()
    {
        m_Image.enabled = false;
        s_LastIsOn = 2;
        s_IsOn = false;
        s_CurntAlpha = 0f;
    }

    /// <summary>
    /// Needs at least two vectors. The position comes from list[1] only when list[0] passes
    /// LengthSwitch against 0 or 1 with tolerance 0.01; otherwise the line moves to the origin. The
    /// rect's local z is then set to 0.
    /// </summary>
    public void SwitchOn(params Vector3[] list)
    {
        Vector3 moveTarget = Vector3.zero;

        if (list[0].LengthSwitch(0f, 0.01f))
        {
            moveTarget = list[1];
        }
        else if (list[0].LengthSwitch(1f, 0.01f))
        {
            moveTarget = list[1];
        }
        m_Transform.position = moveTarget;
        m_RectTransform.anchoredPosition3D = m_RectTransform.anchoredPosition3D.SetZ(0f);
        m_Image.enabled = true;
        s_IsOn = true;
        s_CurntAlpha = 1f;
    }

    public void SwitchOff()
    {
        m_Image.enabled = false;
        s_LastIsOn = 2;
        s_IsOn = false;
        s_CurntAlpha = 0f;
    }


    // Update is called once per frame
    void Update()
    {
        if (s_IsOn)
        {
            Color originColor = NORMAL_COLOR;

            // True only while s_LastIsOn is not 0, which is the first frame after SwitchOn.
            // Setting it to 0 keeps later frames on NORMAL_COLOR.
            if (s_IsOn != (s_LastIsOn == 0))
            {
                originColor = FLASH_COLOR;
                s_LastIsOn = 0;
            }
            // Falling at 3 per second from 1, alpha drops below 0 after about a third of a second.
            s_CurntAlpha += ALPHA_ACC * Time.deltaTime;
            originColor.a = s_CurntAlpha;
            m_Image.color = originColor;
            if (s_CurntAlpha < MIN_ALPHA)
            {
                SwitchOff();
            }
        }
    }

    #region component

    Transform _m_Transform;
    Transform m_Transform { get { return _m_Transform == null ? (_m_Transform = transform) : _m_Transform; } }

    BoxCollider _m_BoxCollider;
    BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider == null ? (_m_BoxCollider = GetComponent<BoxCollider>()) : _m_BoxCollider; }
    }

    Rigidbody _m_Rigidbody;
    Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody == null ? (_m_Rigidbody = GetComponent<Rigidbody>()) : _m_Rigidbody; }
    }

    MeshRenderer _m_MeshRenderer;
    MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer == null ? (_m_MeshRenderer = GetComponent<MeshRenderer>()) : _m_MeshRenderer; }
    }

    Image _m_Image;
    Image m_Image
    {
        get { return _m_Image == null ? (_m_Image = GetComponent<Image>()) : _m_Image; }
    }

    RectTransform _m_RectTransform;
    RectTransform m_RectTransform
    {
        get { return _m_RectTransform == null ? (_m_RectTransform = GetComponent<RectTransform>()) : _m_RectTransform; }
    }

    #endregion
}
