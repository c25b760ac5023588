/*
 * Exposes a scene-assigned array of explosion clips through a static instance set in Awake. Named
 * properties map to fixed indexes in that array.
 */
using UnityEngine;
using NortaLix;

public class SoundCenter : MonoBehaviour
{
    /// <summary>
    /// Must hold at least six clips, in the order the properties below read them, or those getters
    /// throw IndexOutOfRangeException.
    /// </summary>
    [SerializeField]
    private AudioClip[] m_ClipArray;

    public static SoundCenter Ins = null;

    private void Awake()
    {
        Ins = this;
    }

    public AudioClip BlueBoom
    {
        get { return m_ClipArray[0]; }
    }

    public AudioClip RedBoom
    {
        get { return m_ClipArray[1]; }
    }

    public AudioClip GreenBoom
    {
        get { return m_ClipArray[2]; }
    }

    public AudioClip BlackBoom
    {
        get { return m_ClipArray[3]; }
    }

    public AudioClip BlackBoom2
    {
        get { return m_ClipArray[4]; }
    }

    public AudioClip DepblueBoom
    {
        get { return m_ClipArray[5]; }
    }

    /// <summary>
    /// Returns the serialized array itself, not a copy, so changes made by callers also change what
    /// the named properties return.
    /// </summary>
    public AudioClip[] Array
    {
        get { return m_ClipArray; }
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
}
