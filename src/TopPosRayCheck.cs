/*
 * Casts two line segments every frame against objects on the "Box" layer and exposes whether
 * either one is hit. Segment 0 sets the main flag and segment 1 sets the aid flag. IsCollide
 * combines the two flags for other code to read through the static Ins.
 */
using UnityEngine;
using NortaLix;

public class TopPosRayCheck:MonoBehaviour {
	public static TopPosRayCheck Ins=null;
	private void Awake() {
		Ins=this;
	}
	
	/// <summary>
	/// Start points of the segments, paired by index with m_RayTo. Update reads indices 0 and 1
	/// only.
	/// </summary>
	[SerializeField]Transform[] m_RayFrom;
	[SerializeField]Transform[] m_RayTo;
	
	bool m_IsMainCollide=false;
	bool m_IsAidCollide=false;
	
	public bool IsCollide {
		get {
			return m_IsMainCollide || m_IsAidCollide;
		}
	}
	
	void Update () {
		RaycastHit hit;
		// The ray's length is the distance between the two points, so a hit counts only between
		// From and To and not beyond.
		if (Physics.Raycast(m_RayFrom[0].position,m_RayTo[0].position-m_RayFrom[0].position,  
			out hit,(m_RayTo[0].position-m_RayFrom[0].position).magnitude,LayerMask.GetMask("Box"))) {
		
			m_IsMainCollide=true;
		}
		else {
			m_IsMainCollide=false;
		}
		
		if (Physics.Raycast(m_RayFrom[1].position,m_RayTo[1].position-m_RayFrom[1].position,
			out hit,(m_RayTo[1].position-m_RayFrom[1].position).magnitude,LayerMask.GetMask("Box"))) {
			
			m_IsAidCollide=true;
		}
		else {
			m_IsAidCollide=false;
		}
	}
	
	/// <summary>
	/// Backing fields for the lazily cached component accessors below. Each one is fetched on first
	/// use only.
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
