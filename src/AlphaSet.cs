/*
 * Fades four mesh renderers by writing a black color with a given alpha into each renderer's
 * material, which Start collects from the serialized renderer array.
 */
using UnityEngine;
using UnityEngine_UI=UnityEngine.UI;


public class AlphaSet : MonoBehaviour {
	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;
	[SerializeField] MeshRenderer[] m_MeshRendererArray = new MeshRenderer[4];
	Material[] m_Material = new Material[4];

	/// <summary>
	/// alphaArray needs at least as many entries as m_Material (four), and Start must have run
	/// first so that every material slot is filled.
	/// </summary>
	public void SetAlpha(float[] alphaArray){
		for (int i = 0; i < m_Material.Length; i++) {
			m_Material[i].SetColor("_Color",new Color(0,0,0,alphaArray[i]));
		}
	}

// Use this for initialization
	void Start () {
		// Renderer.material returns a per-renderer material instance, so the alpha changes reach
		// only these renderers.
		for (int i = 0; i < m_MeshRendererArray.Length; i++) {
			m_Material[i] = m_MeshRendererArray[i].material;
		}
	}

	private Transform m_Transform{ get{ return _m_Transform ?? (_m_Transform = transform); }}

	private BoxCollider m_BoxCollider{ get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }}
	private Rigidbody m_Rigidbody{ get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }}
	private MeshRenderer m_MeshRenderer{ get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }}

}
