/*
 * Animates a trail on the shared shield mesh by giving its material three positions each frame:
 * the top, the end, and where the alpha fade ends. SET_TopPos moves the top, and SHIFT_EndState
 * starts pulling the end upward so the trail shrinks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheildTrail : MonoBehaviour
{
    [SerializeField]
    private float m_AlphaLengthSet = 0.5f;
    /// <summary>
    /// When m_UseSlefSetLength is true, Start replaces the default alpha length of 0.5 with
    /// m_AlphaLengthSet.
    /// </summary>
    [SerializeField]
    private bool m_UseSlefSetLength = false;

    /// <summary>
    /// Units per second that the end moves up once the end state starts. With the 2-unit trail
    /// length, the end reaches the top after about 0.22 s.
    /// </summary>
    private const float END_OFFSET_V = 9f;

    private bool s_IsInEndState = false;
    private float m_TopPos;
    private float m_TrailLength;
    private float m_AlphaLength;
    private float m_EndOffset;

    private void Start()
    {
        GetComponent<MeshFilter>().mesh = Bullet.SheildMesh;
        // The top starts at -10 and stays there until SET_TopPos is called.
        m_TopPos = -10f;
        m_TrailLength = 2f;
        m_AlphaLength = 0.5f;
        if (m_UseSlefSetLength)
            m_AlphaLength = m_AlphaLengthSet;
        m_EndOffset = 0f;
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
        if (s_IsInEndState)
        {
            m_EndOffset += Time.deltaTime * END_OFFSET_V;
        }

        // Reading material gives this renderer its own material instance, so these values affect
        // only this trail.
        m_MeshRenderer.material.SetFloat("_TopPos", m_TopPos);
        // Example: top 3, offset 0 and length 2 give an end of 1 and an alpha position of 1.5.
        // After 0.1 s of end state the offset is 0.9, which moves them to 1.9 and 2.4.
        m_MeshRenderer.material.SetFloat("_EndPos", m_TopPos + m_EndOffset - m_TrailLength);
        m_MeshRenderer.material.SetFloat("_AlphaPos", m_TopPos + m_EndOffset - m_TrailLength + m_AlphaLength);
    }

    /// <summary>
    /// This switch only turns on: nothing here turns it off, so the offset keeps growing for the
    /// life of the component.
    /// </summary>
    public void SHIFT_EndState()
    {
        s_IsInEndState = true;
    }
    public void SET_TopPos(float value)
    {
        m_TopPos = value;
    }
}
