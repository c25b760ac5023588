/*
 * Holds an optional particle effect that PlayEndEffect starts on request; the remaining members
 * are cached component getters.
 */
using UnityEngine;

public class BulletEffect : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem m_EndParticle;
    [SerializeField]
    private SpriteRenderer m_SpriteRenderer;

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
    #endregion

    /// <summary>
    /// Does nothing when no particle system is assigned, so prefabs without an end effect can still
    /// call it.
    /// </summary>
    public void PlayEndEffect()
    {
        if (m_EndParticle != null)
        {
            m_EndParticle.Play();
        }
    }
}
