/*
 * Main-screen button that opens the bullet selection panel and slides between a show and a hide
 * anchor. Hide and Show only set a target ratio. Update moves the current ratio toward that target
 * and turns the images off while the button rests fully hidden. Click opens the panel at the
 * current style and pushes the panel's back handler for the Android back key. Update also shows
 * the new-bullet marker while HasNewBullet is set, and Click clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class BulletSelectButton : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake is the one exposed.
    /// </summary>
    public static BulletSelectButton Ins = null;

    private void Awake()
    {
        Ins = this;
    }

    [SerializeField]
    private GameObject m_BulletSelectPanel;

    /// <summary>
    /// Polled in Update to toggle m_TheNew; opening the panel clears it.
    /// </summary>
    public bool HasNewBullet = false;
    [SerializeField]
    private GameObject m_TheNew;

    public void FUN_ShowBulletSelectPanel()
    {
        m_BulletSelectPanel.SetActive(true);
    }

    #region Component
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



    #endregion

    [SerializeField]
    private Transform m_HidePosition;
    [SerializeField]
    private Transform m_ShowPosition;
    
    [SerializeField]
    private UnitSelect m_UnitSelect;

    public void Click()
    {
        // Does nothing while the button is hidden or sliding out.
        if (s_IsHide)
        {
            return;
        }
        
        FUN_ShowBulletSelectPanel();
        GameProcess.Ins.InBulletSelectPanel();
        // Converts the stored random style 9999 back into the selector's -1 entry.
        m_UnitSelect.SET_ScrollRectWithUnitIndex((GameProcess.Ins.Style == 9999) ? -1 : GameProcess.Ins.Style);

        MyGoogleAnalytics.Ins.BulletSelectShow();
        MyUmengManager.Ins.BulletSelectShow();

        if (s_HasShowBG)
        {
            GameText.Ins.Hide();
        }
        HasNewBullet = false;
        // Pushes the panel's close method so the back key closes it; BulletSelectTurnBack.Click
        // pops this entry.
        AndroidEscape.Ins.Push(m_BulletSelectPanel.GetComponent<BulletSelectTurnBack>().Click);
        ClickSound.ButtonClickPlay();
    }

    #region BG
    private bool s_HasShowBG = false;
    public void HideBGManager()
    {
        if (s_HasShowBG)
        {
            GameText.Ins.Hide();
        }
    }
    #endregion

    /// <summary>
    /// 0 is the show position and 1 is the hide position, matching the Lerp below. Starting at 1
    /// means the button begins hidden.
    /// </summary>
    private float s_CurntPosRatio = 1.0f;
    private float s_TargetPosRatio = 1.0f;

    private bool s_IsHide = false;

    public void Hide()
    {
        s_IsHide = true;
        s_TargetPosRatio = 1.0f;
        m_Button.interactable = false;
    }

    public void Show()
    {
        s_IsHide = false;
        s_TargetPosRatio = 0.0f;
        m_Button.interactable = true;
    }

    private void Update()
    {
        if (s_CurntPosRatio != s_TargetPosRatio)
        {
            // Images are turned back on as soon as any movement starts.
            if (m_ImageArray[0].enabled == false)
            {
                ShowAllImage();
            }
            float delta = s_TargetPosRatio - s_CurntPosRatio;
            // Each step is capped at 2 * Time.deltaTime, so crossing the whole 0 to 1 range takes
            // at least half a second: about 31 frames at 0.016 s each. The last step is the
            // smaller remaining distance, so the exact equality check above eventually matches.
            delta = Mathf.Min(delta.Length(), 2 * Time.deltaTime) * delta.Normal();
            s_CurntPosRatio += delta;
            m_Transform.position = Vector3.Lerp(m_ShowPosition.position, m_HidePosition.position, s_CurntPosRatio);
        }
        else if (s_CurntPosRatio == s_TargetPosRatio && s_CurntPosRatio == 1.0f && m_ImageArray[0].enabled == true)
        {
            HideAllImage();
        }

        // The marker is toggled only when its state actually needs to change.
        if (HasNewBullet && !m_TheNew.activeSelf)
        {
            m_TheNew.SetActive(true);
        }
        else if (!HasNewBullet && m_TheNew.activeSelf)
        {
            m_TheNew.SetActive(false);
        }
    }


    [SerializeField]
    private RectTransform m_Root;

    [SerializeField]
    private Image[] m_ImageArray;
    private void HideAllImage()
    {
        foreach (var item in m_ImageArray)
        {
            item.enabled = false;
        }
    }
    private void ShowAllImage()
    {
        foreach (var item in m_ImageArray)
        {
            item.enabled = true;
        }
    }
}
