/*
 * Gives derived Unity components cached access to common components on the same GameObject. Each
 * property runs GetComponent on first use, stores the result in its backing field, and returns the
 * stored reference afterwards, so repeated access avoids repeated lookups. The class is abstract
 * and adds no Unity messages of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NortaLix
{
    public abstract class MyBehavier : MonoBehaviour
    {
        protected Transform _m_Transform;
        /// <summary>
        /// The ?? test is plain C# null, not Unity's destroyed-object check. A cached reference to
        /// a component that was later destroyed is therefore still returned; only a field that is
        /// still null triggers a new lookup.
        /// </summary>
        protected Transform m_Transform { get { return _m_Transform ?? (_m_Transform = transform); } }

        protected BoxCollider _m_BoxCollider;
        protected BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); } }

        protected Rigidbody _m_Rigidbody;
        protected Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); } }

        protected MeshRenderer _m_MeshRenderer;
        protected MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); } }

        protected ParticleSystem _m_ParticleSystem;
        protected ParticleSystem m_ParticleSystem { get { return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); } }

        protected ParticleSystemRenderer _m_ParticleSystemRenderer;
        protected ParticleSystemRenderer m_ParticleSystemRenderer { get { return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); } }

        protected ConstantForce _m_ConstantForce;
        protected ConstantForce m_ConstantForce { get { return _m_ConstantForce ?? (_m_ConstantForce = GetComponent<ConstantForce>()); } }

        protected RectTransform _m_RectTransform;
        /// <summary>
        /// On a UI object the transform is itself a RectTransform; this fetches it by type and
        /// caches it separately from m_Transform.
        /// </summary>
        protected RectTransform m_RectTransform { get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); } }

        protected Image _m_Image;
        protected Image m_Image { get { return _m_Image ?? (_m_Image = GetComponent<Image>()); } }

        protected Text _m_Text;
        protected Text m_Text { get { return _m_Text ?? (_m_Text = GetComponent<Text>()); } }

        protected Button _m_Button;
        protected Button m_Button { get { return _m_Button ?? (_m_Button = GetComponent<Button>()); } }

        protected Outline _m_Outline;
        protected Outline m_Outline { get { return _m_Outline ?? (_m_Outline = GetComponent<Outline>()); } }

        protected Shadow _m_Shadow;
        protected Shadow m_Shadow { get { return _m_Shadow ?? (_m_Shadow = GetComponent<Shadow>()); } }

        protected Animator _m_Animator;
        protected Animator m_Animator { get { return _m_Animator ?? (_m_Animator = GetComponent<Animator>()); } }

        /// <summary>
        /// Private, unlike the fields above, so subclasses reach this component only through the
        /// property.
        /// </summary>
        private AudioSource _m_AudioSource;
        protected AudioSource m_AudioSource { get { return _m_AudioSource ?? (_m_AudioSource = GetComponent<AudioSource>()); } }

        private Camera _m_Camera;
        protected Camera m_Camera { get { return _m_Camera ?? (_m_Camera = GetComponent<Camera>()); } }

        private SpriteRenderer _m_SpriteRenderer;
        protected SpriteRenderer m_SpriteRenderer { get { return _m_SpriteRenderer ?? (_m_SpriteRenderer = GetComponent<SpriteRenderer>()); } } 

    }
}
