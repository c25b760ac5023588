/*
 * Slides a leaderboard button between m_ShowPosition (ratio 0) and m_HidePosition (ratio 1),
 * starting at the hidden position. Show works only for an authenticated local user; it sets the
 * target to 0 and enables the button. Hide sets the target to 1 and disables the button. Update
 * moves the ratio toward the target, and Click opens the leaderboard through GameCenterManager.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using NortaLix;

public class GameCenterScoreButton : MonoBehaviour
{
    #region cache

    private Transform _m_Transform;
    private BoxCollider _m_BoxCollider;
    private Rigidbody _m_Rigidbody;
    private MeshRenderer _m_MeshRenderer;
    private ParticleSystem _m_ParticleSystem;
    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private RectTransform _m_RectTransform;
    private UnityEngine.UI.Image _m_Image;
    private UnityEngine.UI.Text _m_Text;
    private UnityEngine.UI.Button _m_Button;
    
    private Transform m_Transform
    {
        get{
            return _m_Transform??(_m_Transform=transform);
        }
    }
    private BoxCollider m_BoxCollider
    {
        get{
            return _m_BoxCollider??(_m_BoxCollider=GetComponent<BoxCollider>());
        }
    }
    private Rigidbody m_Rigidbody
    {
        get{
            return _m_Rigidbody??(_m_Rigidbody=GetComponent<Rigidbody>());
        }
    }
    private MeshRenderer m_MeshRenderer
    {
        get{
            return _m_MeshRenderer??(_m_MeshRenderer=GetComponent<MeshRenderer>());
        }
    }
    private ParticleSystem m_ParticleSystem
    {
        get{
            return _m_ParticleSystem??(_m_ParticleSystem=GetComponent<ParticleSystem>());
        }
    }
    private ParticleSystemRenderer m_ParticleSystemRenderer
    {
        get{
            return _m_ParticleSystemRenderer??(_m_ParticleSystemRenderer=GetComponent<ParticleSystemRenderer>());
        }
    }

    private RectTransform m_RectTransform
    {
        get{
            return _m_RectTransform??(_m_RectTransform=GetComponent<RectTransform>());
        }
    }

    private UnityEngine.UI.Image m_Image
    {
        get{
            return _m_Image??(_m_Image=GetComponent<UnityEngine.UI.Image>());
        }
    }

    private UnityEngine.UI.Text m_Text
    {
        get{
            return _m_Text??(_m_Text=GetComponent<UnityEngine.UI.Text>());
        }
    }

    private UnityEngine.UI.Button m_Button
    {
        get{
            return _m_Button??(_m_Button=GetComponent<UnityEngine.UI.Button>());
        }
    }

    #endregion

    private bool s_IsHide=false;
    [SerializeField]
    private Transform m_HidePosition;
    [SerializeField]
    private Transform m_ShowPosition;
    /// <summary>
    /// 1 places the button at m_HidePosition, so it starts hidden until Show succeeds.
    /// </summary>
    private float s_CurntPosRatio=1f;
    private float s_TargetPosRatio=1f;
    private float RATIO_ACC=5f;

    #region main

    public static GameCenterScoreButton Ins=null;
    void Awake()
    {
        Ins=this;
    }

    #endregion

    #region API

    public void Click()
    {
        GameCenterManager.Ins.ShowLeaderboard();
        ClickSound.ButtonClickPlay();
    }

    public void Show()
    {
        // Without an authenticated user, Show changes nothing and leaves the button where it is
        // and as it is.
        if (!UnityEngine.Social.localUser.authenticated)
            return;
        
        s_IsHide=false;

        s_TargetPosRatio=0f;

        // m_Button looks up a Button on this same GameObject.
        m_Button.interactable=true;
    }
    public void Hide()
    {
        s_IsHide=true;

        s_TargetPosRatio=1f;

        m_Button.interactable=false;
    }

    #endregion

    #region update

    void Update()
    {
        if (s_CurntPosRatio!=s_TargetPosRatio)
        {
            var vec=s_TargetPosRatio-s_CurntPosRatio;
            // The step is capped at 2 per second, so a full slide takes 0.5 s and the ratio lands
            // exactly on the target.
            vec=Mathf.Min(vec.Length(),2f*Time.deltaTime)*vec.Normal();
            s_CurntPosRatio+=vec;

            // Lerp runs from show to hide, so a lower ratio means the button is further toward its
            // shown place.
            m_Transform.position=Vector3.Lerp(m_ShowPosition.position,m_HidePosition.position,s_CurntPosRatio);
        }
    }

    #endregion

}
