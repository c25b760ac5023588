/*
 * Pauses a running game whenever Unity sends the application-focus message to this object.
 */
using UnityEngine;
using NortaLix;

public class TurnBackPause:MonoBehaviour {
	void	OnApplicationFocus () {
		if (GameProcess.Ins.IsGamming==true) {
			GameProcess.Ins.GamePause();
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
