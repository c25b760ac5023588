/*
 * Back button of the bullet selection panel. Click hides the panel, tells GameProcess the panel
 * was left, plays the click sound, and removes the back-key handler that BulletSelectButton.Click
 * pushed. It then requests an interstitial ad with the same arguments the confirm path uses. The
 * Android back key runs this same Click through the handler BulletSelectButton pushes. The
 * remaining members are cached component getters that call GetComponent on first access.
 */
using UnityEngine;

public class BulletSelectTurnBack : MonoBehaviour
{
    [SerializeField]
    private GameObject m_BulletSelect;
    public void Click()
    {
        m_BulletSelect.SetActive(false);
        GameProcess.Ins.OutBulletSelectPanel();
        ClickSound.ButtonClickPlay();
        // Pairs with the Push in BulletSelectButton.Click, so each opening of the panel is matched
        // by one Pop when it is closed here.
        AndroidEscape.Ins.Pop();
        MyAdsManager.Ins.ShowInterstitialAD(10, 1);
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

    private UnityEngine.UI.Image _m_Image;
    private UnityEngine.UI.Image m_Image
    {
        get { return _m_Image ?? (_m_Image = GetComponent<UnityEngine.UI.Image>()); }
    }

    private UnityEngine.UI.Text _m_Text;
    private UnityEngine.UI.Text m_Text
    {
        get { return _m_Text ?? (_m_Text = GetComponent<UnityEngine.UI.Text>()); }
    }

    private UnityEngine.UI.Button _m_Button;
    private UnityEngine.UI.Button m_Button
    {
        get { return _m_Button ?? (_m_Button = GetComponent<UnityEngine.UI.Button>()); }
    }
    #endregion
}
