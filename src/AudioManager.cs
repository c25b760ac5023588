/*
 * Holds sound-effect sources behind a static Ins reference that Awake sets; of the play methods,
 * PlayRedBlock is the one with a body and it plays the serialized m_RedBlock source.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour {
	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;
	public static AudioManager Ins = null;
	[SerializeField] AudioSource m_RedBlock;

	void Awake(){
		Ins = this;

	}

	public void PlayGunFireRandomSound(){
	}

	public void PlayBGM(){

	}
	public void PlayPowerNodeBorn(){
	}

	public void PlayLineBoom(){
	}
	public void PlayRedBlock(){
		m_RedBlock.Play ();
	}
 

	/// <summary>
	/// Each accessor fetches its component once and caches it in the matching underscore field.
	/// </summary>
	private Transform m_Transform{ get{ return _m_Transform ?? (_m_Transform = transform); }}

	private BoxCollider m_BoxCollider{ get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }}
	private Rigidbody m_Rigidbody{ get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }}
	private MeshRenderer m_MeshRenderer{ get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }}


}
