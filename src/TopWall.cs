/*
 * Publishes this object's world position statically, so other code can read the wall's location
 * without holding a reference to it.
 */
using UnityEngine;
using NortaLix;

public class TopWall:MonoBehaviour {
	public static TopWall Ins=null;
	private void Awake() {
		Ins=this;
	}
	
	/// <summary>
	/// This reads through Ins, so it works only after Awake has run on a TopWall in the scene.
	/// </summary>
	public static Vector3 Position {
		get {
			return Ins.transform.position;
		}
	}
	
	/// <summary>
	/// Lazily cached component accessors. Each one is fetched on first use only.
	/// </summary>
	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;
	
	Transform m_Transform {
		get {
			return _m_Transform ?? (_m_Transform=transform);
		}
	}
	
	BoxCollider m_BoxCollider {
		get {
			return _m_BoxCollider ?? (_m_BoxCollider=GetComponent<BoxCollider>());
		}
	}
	
	Rigidbody m_Rigidbody {
		get {
			return _m_Rigidbody ?? (_m_Rigidbody=GetComponent<Rigidbody>());
		}
	}
	
	MeshRenderer m_MeshRenderer {
		get {
			return _m_MeshRenderer ?? (_m_MeshRenderer=GetComponent<MeshRenderer>());
		}
	}
}
