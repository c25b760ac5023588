/*
 * Owns the pool of power orbs and the shared particle assets they read. Awake fills a Pool with
 * the serialized PowerNode array, and the static Show launches one orb from a start toward an end
 * position.
 */
using UnityEngine;
using NortaLix;


public class PowerNodePool : MonoBehaviour
{
	static Pool Ins = null;

	/// <summary>
	/// Static copy of m_NormalMesh, set in Awake.
	/// </summary>
	public static Mesh NormalMesh = null;
	/// <summary>
	/// Public so that PowerNode.OnStyleChanged can read these through its parent's pool component.
	/// </summary>
	public Material m_NormalParticleMaterial;
	public Mesh m_NormalMesh;

	public Material m_SheildParticleMaterial;

	public Material m_MatrixParticleMaterial;

	[SerializeField]PowerNode[] m_NodeArray;

    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;


    Transform m_Transform
    {
        get
        {
            return _m_Transform ?? (_m_Transform = transform);
        }
    }

    BoxCollider m_BoxCollider
    {
        get
        {
            return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>());
        }
    }

    Rigidbody m_Rigidbody
    {
        get
        {
            return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>());
        }
    }

    MeshRenderer m_MeshRenderer
    {
        get
        {
            return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>());
        }
    }

    #endregion

    void Awake()
    {
        Ins = new Pool();
        Ins.m_NodeArray = m_NodeArray;
        Ins.StartUp();

        NormalMesh = m_NormalMesh;
    }

    void OnDestroy()
    {
    	Ins = null;
    }

    public static void Show(Vector3 startPos , Vector3 endPos)
    {
    	// Start and end are passed in the order PowerNode.SwitchOn reads them; this requires an
    	// awake instance.
    	Ins.SwitchOnOneNode(startPos , endPos);
    }
}
