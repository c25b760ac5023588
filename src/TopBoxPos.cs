/*
 * Casts four rays forward each frame from scene-assigned start points against the Box layer. It
 * keeps the hit points and distances and exposes the lowest z among the hit points.
 */
using UnityEngine;

public class TopBoxPos : MonoBehaviour
{
    /// <summary>
    /// Needs at least four transforms, since Update reads indexes 0 to 3.
    /// </summary>
    [SerializeField]
    private Transform[] m_RayStartPos;

    public static TopBoxPos Ins = null;

    private Vector3[] m_TopPos = new Vector3[4];
    private float[] m_LengthArray = new float[4];

    private void Awake()
    {
        Ins = this;
    }

    public static float PosiztionZ
    {
        get { return Ins.PositionZ; }
    }

    private Transform _m_Transform;
    private Transform m_Transform
    {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }

    private void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            RaycastHit hit;
            Physics.Raycast(m_RayStartPos[i].position, Vector3.forward, out hit, 10f, LayerMask.GetMask(
                "Box"));
            // On a miss the slot keeps its previous point and length. Before any hit, they stay at
            // zero.
            if (hit.transform != null)
            {
                m_TopPos[i] = hit.point;
                m_LengthArray[i] = (hit.point - m_RayStartPos[i].position).magnitude;
            }
        }
    }

    public float PositionZ
    {
        get { return Mathf.Min(m_TopPos[0].z, m_TopPos[1].z, m_TopPos[2].z, m_TopPos[3].z); }
    }
    /// <summary>
    /// Pos and Length return the internal arrays, not copies, so callers see each later frame's
    /// updates.
    /// </summary>
    public Vector3[] Pos
    {
        get { return m_TopPos; }
    }
    public float[] Length
    {
        get { return m_LengthArray; }
    }
}
