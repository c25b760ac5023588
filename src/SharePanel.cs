/*
 * Shows a screenshot in a popup and drives it through a state machine held in s_MainState: 0
 * before Start, 1 hidden, 2 scaling in, 3 open, 4 scaling out, 5 sliding toward the share anchor.
 * Show, Hide and Share only change the state and reset s_MainRatio. Update advances the ratio each
 * frame, applies the cubic-eased animation and finishes the step when the ratio reaches 1. A call
 * made in the wrong state returns without effect, so a second Show while visible, or Hide during
 * an animation, is ignored.
 */
using System;
using System.Globalization;
using NortaLix;
using UnityEngine;
using UnityEngine.UI;

public class SharePanel : MonoBehaviour
{
    /// <summary>
    /// Ratio units per second: with 8, scale-in and scale-out each take 1/8 s, and the share slide,
    /// which divides by 4, takes 0.5 s.
    /// </summary>
    private const float SCALE_SPEED = 8f;
    private static GameObject _SharePanelObject;
    public static SharePanel Ins = null;

    private int s_MainState = 0;
    private float s_MainRatio = 0f;

    [SerializeField]
    private Image m_ScreenShotImage;
    [SerializeField]
    private SharePanelBackground m_Background;
    [SerializeField]
    private InputField m_InputField;
    [SerializeField]
    private FacebookText m_FacebookText;

    /// <summary>
    /// Needs at least two entries: index 0 is the resting position and index 1 is where the panel
    /// slides when shared.
    /// </summary>
    [SerializeField]
    private RectTransform[] m_Anchor;

    private Vector3 s_NormalPos
    {
        get { return m_Anchor[0].position; }
    }
    private Vector3 s_ShareTargetPos
    {
        get { return m_Anchor[1].position; }
    }

    [SerializeField]
    private GameObject m_CoinTextOnShareButton;

    private void Awake()
    {
        Ins = this;
        _SharePanelObject = this.gameObject;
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

    /// <summary>
    /// Leaves the panel deactivated in state 1 after Awake has set the static references. Until
    /// Start runs, Show is ignored because the state is still 0.
    /// </summary>
    private void Start()
    {
        s_MainState = 1;
        _SharePanelObject.SetActive(false);
    }

    public void Show(Sprite sprite)
    {
        if (s_MainState != 1)
            return;
        _SharePanelObject.SetActive(true);
        s_MainState = 2;
        s_MainRatio = 0f;
        m_ScreenShotImage.sprite = sprite;
        // Width is taken as 500 and the height is scaled to keep the sprite's aspect ratio, so a
        // 1000x2000 sprite gives 500 / 1000 * 2000 = 1000.
        m_ScreenShotImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 500f / sprite.rect.width * sprite.rect.height);

        m_Background.Show();
        m_FacebookText.FlushText();
        // Hide is pushed onto AndroidEscape here, and Hide and Share each call Pop when they start
        // closing the panel.
        AndroidEscape.Ins.Push(Hide);
    }

    public void Hide()
    {
        if (s_MainState != 3)
            return;
        s_MainState = 4;
        s_MainRatio = 0f;
        m_FacebookText.FlushText();
        ClickSound.ButtonClickPlay();
        AndroidEscape.Ins.Pop();
    }

    /// <summary>
    /// Passes the input field text to ResetButton.Ins.UploadImage at once, then leaves the slide
    /// and the reward to Update in state 5.
    /// </summary>
    public void Share()
    {
        if (s_MainState != 3)
            return;
        s_MainState = 5;
        s_MainRatio = 0f;
        ResetButton.Ins.UploadImage(m_InputField.text);
        #region talking data
        MyGoogleAnalytics.Ins.ShareImageThroughNativeShare();
        #endregion
        AndroidEscape.Ins.Pop();
    }

    private void Update()
    {
        if (s_MainState == 2)
        {
            // Cubic easing: at ratio 0.5 the scale is 0.125, so the panel grows slowly at first
            // and fast near the end.
            s_MainRatio += SCALE_SPEED * Time.deltaTime;
            if (s_MainRatio >= 1f)
            {
                m_Transform.localScale = Vector3.one;
                s_MainRatio = 0f;
                s_MainState = 3;
            }
            else
            {
                m_Transform.localScale = Vector3.one * Mathf.Pow(s_MainRatio, 3f);
            }
        }
        else if (s_MainState == 4)
        {
            s_MainRatio += SCALE_SPEED * Time.deltaTime;
            if (s_MainRatio >= 1f)
            {
                // The last frame snaps to the exact end value instead of evaluating the curve past
                // ratio 1.
                m_Transform.localScale = Vector3.zero;
                s_MainRatio = 0f;
                s_MainState = 1;
                m_Background.Hide();
                _SharePanelObject.SetActive(false);
            }
            else
            {
                m_Transform.localScale = Vector3.one * (1f - Mathf.Pow(s_MainRatio, 3f));
            }
        }
        else if (s_MainState == 5)
        {
            s_MainRatio += SCALE_SPEED * Time.deltaTime / 4f;
            if (s_MainRatio >= 1f)
            {
                m_Transform.localScale = Vector3.zero;
                // The position goes back to the resting anchor while the scale is zero, so the
                // next Show opens in place.
                m_Transform.position = s_NormalPos;
                s_MainRatio = 0f;
                s_MainState = 1;
                m_Background.Hide();
                // The 200-coin reward, the share time (written in invariant culture) and the share
                // count are applied only while HasGetShareCoins is false.
                if (!Archive.HasGetShareCoins)
                {
                    CoinRage.Ins.Rage(200);
                    Archive.LastShareTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                    Archive.AddShareTimes();
                }
                // The flag is read again after the reward block, so the coin label is hidden
                // whenever the flag is true at this point, including right after a rewarded share
                // if the archive calls above set it.
                if (Archive.HasGetShareCoins && m_CoinTextOnShareButton != null)
                {
                    m_CoinTextOnShareButton.SetActive(false);
                }
                _SharePanelObject.SetActive(false);
            }
            else
            {
                m_Transform.position = Vector3.Lerp(s_NormalPos, s_ShareTargetPos, Mathf.Pow(s_MainRatio, 3f));
            }
        }
    }
}
