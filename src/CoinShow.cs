/*
 * Shows CoinData.Ins.Count as text on this GameObject's Text component and rewrites it every
 * frame. Start calls Update directly, so the number is set during Start. Update is public, so
 * other code can call it for an immediate refresh. The remaining properties fetch components
 * lazily and cache them in backing fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinShow : MonoBehaviour {
    void Start() {
        Update();
    }

    public void Update() {
        // The text is overwritten each frame whether or not the count changed, so the display
        // follows any change to Count within one frame.
        m_Text.text = CoinData.Ins.Count.ToString();
    }


    private Transform _m_Transform;
    private Transform m_Transform {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }
    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }
    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }
    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }
    private ParticleSystem _m_ParticleSystem;
    private ParticleSystem m_ParticleSystem {
        get { return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); }
    }
    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private ParticleSystemRenderer m_ParticleSystemRenderer {
        get { return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); }
    }
    private RectTransform _m_RectTransform;
    private RectTransform m_RectTransform {
        get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }
    }
    private Image _m_Image;
    private Image m_Image {
        get { return _m_Image ?? (_m_Image = GetComponent<Image>()); }
    }
    private Text _m_Text;
    /// <summary>
    /// Resolved on the first Update, so this GameObject needs a Text component.
    /// </summary>
    private Text m_Text {
        get { return _m_Text ?? (_m_Text = GetComponent<Text>()); }
    }
    private Button _m_Button;
    private Button m_Button {
        get { return _m_Button ?? (_m_Button = GetComponent<Button>()); }
    }
}
