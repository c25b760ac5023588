/*
 * Wraps the serialized coin-node array in a static Pool so other code can fire one node through
 * PlaySound without holding a reference to this component. Awake builds and starts the pool and
 * OnDestroy drops it, so PlaySound works only while an instance is alive, and it returns at once
 * when Archive.Voice is off.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class PowerReleaseCoinRagePool : MonoBehaviour {

	[SerializeField]
	private PowerReleaseCoinNode[] m_NodeArray;

	private Transform _m_Transform;
	private BoxCollider _m_BoxCollider;
	private Rigidbody _m_Rigidbody;
	private MeshRenderer _m_MeshRenderer;
	
	private ParticleSystem _m_ParticleSystem;
	
	private ParticleSystemRenderer _m_ParticleSystemRenderer;
	
	private RectTransform _m_RectTransform;

	private Image _m_Image;

	private Text _m_Text;

	private Button _m_Button;

	/// <summary>
	/// Set by every Awake and cleared by any OnDestroy, so with several instances the last one
	/// awakened owns it.
	/// </summary>
	static Pool _ins = null;
	
	void Awake () {
		_ins = new Pool();
		_ins.m_NodeArray = m_NodeArray;
		_ins.StartUp();
	}
	
	void OnDestroy () {
		_ins = null;
	}

	public static void PlaySound () {
		if(!Archive.Voice)
			return;
		// No positions are supplied; an empty array is passed rather than null.
		_ins.SwitchOnOneNode(new Vector3[0]);
	}

	#region Self Component
	/// <summary>
	/// Each getter below fetches its component on first use and caches it in the matching
	/// underscore field.
	/// </summary>
	private Transform m_Transform {get{return _m_Transform ?? (_m_Transform = this.transform);}}
	
	private BoxCollider m_BoxCollider {get{return _m_BoxCollider ?? (_m_BoxCollider = this.GetComponent<BoxCollider>());}}
	
	private Rigidbody m_Rigidbody {get{return _m_Rigidbody ?? (_m_Rigidbody = this.GetComponent<Rigidbody>());}}
	
	private MeshRenderer m_MeshRenderer {get{return _m_MeshRenderer ?? (_m_MeshRenderer = this.GetComponent<MeshRenderer>());}}
	
	private ParticleSystem m_ParticleSystem {get{return _m_ParticleSystem ?? (_m_ParticleSystem = this.GetComponent<ParticleSystem>());}}
	
	private ParticleSystemRenderer m_ParticleSystemRenderer {get{return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = this.GetComponent<ParticleSystemRenderer>());}}
	
	private RectTransform m_RectTransform {get{return _m_RectTransform ?? (_m_RectTransform = this.GetComponent<RectTransform>());}}

	private Image m_Image {get{return _m_Image ?? (_m_Image = this.GetComponent<Image>());}}

	private Text m_Text {get{return _m_Text ?? (_m_Text = this.GetComponent<Text>());}}

	private Button m_Button {get{return _m_Button ?? (_m_Button = this.GetComponent<Button>());}}
	#endregion
}
