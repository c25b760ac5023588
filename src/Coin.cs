/*
 * Gives the coin its visual and sound feedback. Hide turns the coin mesh off and plays the
 * particles, plus one clip picked at random from m_ClipArray when Archive.Voice is on. Clear turns
 * the mesh off silently and Show turns it back on. The private properties at the end each fetch a
 * component from this GameObject on first read and keep it in their backing field.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {
    [SerializeField]
    private ParticleSystem m_GetParticle;
    [SerializeField]
    private MeshRenderer m_CoinMesh;

    [SerializeField]
    private AudioClip[] m_ClipArray;
    [SerializeField]
    private AudioSource m_AudioSource;

    public void Hide() {
        m_CoinMesh.enabled = false;
        m_GetParticle.Play();

        // With voice off the mesh still hides and the particles still play; only the sound is
        // skipped.
        if (!Archive.Voice)
            return;
        // Random.Range with int arguments excludes the upper bound, so with three clips the index
        // is 0, 1 or 2.
        m_AudioSource.clip = m_ClipArray[Random.Range(0, m_ClipArray.Length)];
        m_AudioSource.Play();
    }

    /// <summary>
    /// Unlike Hide, this plays neither particles nor sound.
    /// </summary>
    public void Clear() {
        m_CoinMesh.enabled = false;
    }

    public void Show() {
        m_CoinMesh.enabled = true;
    }

    private Transform _m_Transform;
    private Transform m_Transform {
        // Each lazy property below follows this pattern: the first read stores the lookup in the
        // backing field, and later reads return it directly.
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
    private Text m_Text {
        get { return _m_Text ?? (_m_Text = GetComponent<Text>()); }
    }
    private Button _m_Button;
    private Button m_Button {
        get { return _m_Button ?? (_m_Button = GetComponent<Button>()); }
    }
}
