/*
 * Toggles a bomb's visibility through its serialized mesh renderer: Show enables the renderer,
 * while Hide and Clear disable it and leave the GameObject active. Private accessors look up
 * components on the same GameObject and cache them, so each lookup happens at most once per
 * component.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using NortaLix;

public class Bomb : MonoBehaviour {
	
	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;
	ParticleSystem _m_ParticleSystem;
	ParticleSystemRenderer _m_ParticleSystemRenderer;
	RectTransform _m_RectTransform;
	UI.Image _m_Image;
	UI.Text _m_Text;
	UI.Button _m_Button;

	[SerializeField] ParticleSystem m_GetParticle;
	[SerializeField] MeshRenderer m_BombMesh;
	[SerializeField] AudioClip[] m_ClipArray;
	[SerializeField] AudioSource m_AudioSource;

	/// <summary>
	/// Hide and Clear both disable only the renderer, so Show restores the mesh after either of
	/// them.
	/// </summary>
	public void Hide(){
		m_BombMesh.enabled = false;
	}

	public void Clear(){
		m_BombMesh.enabled = false;
	}

	public void Show(){
		m_BombMesh.enabled = true;
	}
	/// <summary>
	/// On first use each accessor calls transform or GetComponent and stores the result in its
	/// underscore field; a missing component yields null.
	/// </summary>
	private Transform m_Transform{ get{ return _m_Transform ?? (_m_Transform = transform); }}

	private BoxCollider m_BoxCollider{ get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }}
	private Rigidbody m_Rigidbody{ get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }}
	private MeshRenderer m_MeshRenderer{ get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }}
	private ParticleSystem m_ParticleSystem{ get{ return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); }}
	private ParticleSystemRenderer m_ParticleSystemRenderer{ get{ return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); }}
	private RectTransform m_RectTransform{ get{ return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }}
	private UI.Image m_Image{ get{ return _m_Image ?? (_m_Image = GetComponent<UI.Image>()); }}
	private UI.Text m_Text{ get{ return _m_Text ?? (_m_Text = GetComponent<UI.Text>()); }}
	private UI.Button m_Button{ get{ return _m_Button ?? (_m_Button = GetComponent<UI.Button>()); }}
}
