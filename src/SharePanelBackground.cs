/*
 * Fades this object's Image between alpha 0 and 0.5 through a four-state machine that starts
 * hidden. Show and Hide only pick the state and starting ratio; Update then advances the ratio by
 * frame time and writes the alpha each frame until the ratio reaches 1, when the state settles
 * into SHOW or HIDE. A reversal mid-fade mirrors the ratio so the alpha carries on from its
 * current value. The share panel calls Show and Hide, and Click sends taps back to the share
 * panel.
 */
using NortaLix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dimming overlay behind the share panel that fades between alpha 0 and 0.5.
/// </summary>
public class SharePanelBackground : MonoBehaviour
{
    private const float RATIO_SPEED = 4f;

    private enum MainState
    {
        SHOW_ANIM = 0,
        SHOW = 1,
        HIDE_ANIM = 2,
        HIDE = 3
    }

    private MainState s_MainState = MainState.HIDE;
    /// <summary>
    /// Runs from 0 to 1 within one fade and goes back to 0 when that fade finishes.
    /// </summary>
    private float s_MainRatio = 0;

    /// <summary>
    /// A tap on the dim area closes the panel through the same path as the close button.
    /// </summary>
    public void Click()
    {
        // The share panel's Hide acts only when it is fully open, so taps during its pop-in or
        // fly-out do nothing.
        SharePanel.Ins.Hide();
    }

    public void Show()
    {
        // Starts from hidden, or turns a fade-out back from the alpha it has reached.
        if (s_MainState == MainState.SHOW || s_MainState == MainState.SHOW_ANIM)
            return;
        // Re-enabled first because a finished fade-out turned the Image off.
        m_Image.enabled = true;
        // Mirroring keeps the alpha continuous: fading out at ratio 0.3 shows 0.5 - 0.15 = 0.35,
        // and the new ratio 0.7 gives 0.7 * 0.5 = 0.35.
        s_MainRatio = s_MainState == MainState.HIDE_ANIM ? 1f - s_MainRatio : 0;
        // Writes the starting alpha now so it is right before the next Update.
        m_Image.color = VectorTool.SetAlpha(m_Image.color, s_MainRatio * 0.5f);
        s_MainState = MainState.SHOW_ANIM;
    }

    public void Hide()
    {
        // Starts from shown, or turns a fade-in back from the alpha it has reached.
        if (s_MainState == MainState.HIDE || s_MainState == MainState.HIDE_ANIM)
            return;
        // Fading in at ratio 0.8 (alpha 0.4) becomes 0.2, and Update's 0.5 - 0.2 * 0.5 gives 0.4
        // again; no alpha is written here.
        s_MainRatio = s_MainState == MainState.SHOW_ANIM ? 1f - s_MainRatio : 0;
        s_MainState = MainState.HIDE_ANIM;
    }

    private Transform _m_Transform;
    private Transform m_Transform
    {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }

    private ParticleSystem _m_ParticleSystem;
    private ParticleSystem m_ParticleSystem
    {
        get { return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); }
    }

    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private ParticleSystemRenderer m_ParticleSystemRenderer
    {
        get { return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); }
    }

    private RectTransform _m_RectTransform;
    private RectTransform m_RectTransform
    {
        get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }
    }

    private Image _m_Image;
    private Image m_Image
    {
        get { return _m_Image ?? (_m_Image = GetComponent<Image>()); }
    }

    private Text _m_Text;
    private Text m_Text
    {
        get { return _m_Text ?? (_m_Text = GetComponent<Text>()); }
    }

    private Button _m_Button;
    private Button m_Button
    {
        get { return _m_Button ?? (_m_Button = GetComponent<Button>()); }
    }

    private void Update()
    {
        if (s_MainState == MainState.HIDE_ANIM)
        {
            // RATIO_SPEED 4 makes each fade take about 0.25 s.
            s_MainRatio += Time.deltaTime * RATIO_SPEED;
            if (s_MainRatio >= 1f)
            {
                s_MainRatio = 0;
                s_MainState = MainState.HIDE;
                m_Image.color = VectorTool.SetAlpha(m_Image.color, 0);
                // Turning the Image off when hidden stops it from catching taps.
                m_Image.enabled = false;
            }
            else
            {
                // Mirror of the fade-in: ratio 0.5 gives alpha 0.25.
                m_Image.color = VectorTool.SetAlpha(m_Image.color, 0.5f - s_MainRatio * 0.5f);
            }
        }
        else if (s_MainState == MainState.SHOW_ANIM)
        {
            s_MainRatio += Time.deltaTime * RATIO_SPEED;
            if (s_MainRatio >= 1f)
            {
                s_MainRatio = 0;
                s_MainState = MainState.SHOW;
                // Snapped to exactly 0.5 since the last step can push the ratio past 1.
                m_Image.color = VectorTool.SetAlpha(m_Image.color, 0.5f);
            }
            else
            {
                m_Image.color = VectorTool.SetAlpha(m_Image.color, s_MainRatio * 0.5f);
            }
        }
    }
}
