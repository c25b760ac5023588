/*
 * Builds a Pool from the serialized attack-line array in Awake and publishes it through the static
 * Ins property, which only this class can set. Ins is null before Awake and after OnDestroy.
 */
using UnityEngine;
using NortaLix;

public class PowerfulAttackLinePool : MonoBehaviour {

	[SerializeField]
	private PowerfulAttackLine[] m_NodeArray;

	private Transform _m_Transform;
	private BoxCollider _m_BoxCollider;
	private Rigidbody _m_Rigidbody;
	private MeshRenderer _m_MeshRenderer;

	public static Pool Ins{ get; private set; }
	
	void Awake () {
		Ins = new Pool();
		Ins.m_NodeArray = m_NodeArray;
		Ins.StartUp();
	}
	
	void OnDestroy () {
		Ins = null;
	}

	#region Self Component
	/// <summary>
	/// Fetched on first access and cached in the underscore field, like the getters below.
	/// </summary>
	private Transform m_Transform {get{return _m_Transform ?? (_m_Transform = this.transform);}}
	
	private BoxCollider m_BoxCollider {get{return _m_BoxCollider ?? (_m_BoxCollider = this.GetComponent<BoxCollider>());}}
	
	private Rigidbody m_Rigidbody {get{return _m_Rigidbody ?? (_m_Rigidbody = this.GetComponent<Rigidbody>());}}
	
	private MeshRenderer m_MeshRenderer {get{return _m_MeshRenderer ?? (_m_MeshRenderer = this.GetComponent<MeshRenderer>());}}
	#endregion
}
