/*
 * On Start, turns two pairs of world-space markers into screen positions divided by the main
 * camera's pixel size, and passes them to the Image's material as the _Source and _Target vectors.
 * Each vector holds, in order, LT y, RB y, LT x and RB x, each from 0 to 1 while the marker is on
 * screen. The values are computed once, so moving the markers or resizing the screen afterwards
 * does not update the material.
 */
using UnityEngine;
using UnityEngine.UI;



public class MaginfierTexturePorvide : MonoBehaviour 
{
    [SerializeField]
    private RectTransform m_Target_LT;

    [SerializeField]
    private RectTransform m_Target_RB;

	[SerializeField]
	private RectTransform m_Source_LT;

	[SerializeField]
	private RectTransform m_Source_RB;

    [SerializeField]
    private Image m_Image;

    #region get Transform

    private Transform _m_Transform;
    private Transform m_Transform 
    {
        get
        {
            if (_m_Transform == null)
                _m_Transform = transform;

            return _m_Transform;
        }
    }

    #endregion

    #region get BoxCollider

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider 
    {
        get
        {
            if (_m_BoxCollider == null)
                _m_BoxCollider = GetComponent<BoxCollider>();

            return _m_BoxCollider;
        }
    }

    #endregion

    #region get Rigidbody

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody 
    {
        get
        {
            if (_m_Rigidbody == null)
                _m_Rigidbody = GetComponent<Rigidbody>();

            return _m_Rigidbody;
        }
    }

    #endregion

    #region get MeshRenderer

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer 
    {
        get
        {
            if (_m_MeshRenderer == null)
                _m_MeshRenderer = GetComponent<MeshRenderer>();

            return _m_MeshRenderer;
        }
    }

    #endregion





	// Use this for initialization
	void Start () 
	{
		// Only x and y of each screen point are used; depth is ignored.
		var rb = Camera.main.WorldToScreenPoint(m_Source_RB.position);
		var lt = Camera.main.WorldToScreenPoint(m_Source_LT.position);

		var rb_c = Camera.main.WorldToScreenPoint(m_Target_RB.position);
		var lt_c = Camera.main.WorldToScreenPoint(m_Target_LT.position);

		// Example: on a 1920x1080 screen, with LT at screen (480, 810) and RB at (1440, 270), the
		// vector is (0.75, 0.25, 0.25, 0.75).
		Vector4 sourceRect = Vector4.zero;
		sourceRect.x = lt.y/Camera.main.pixelHeight;
		sourceRect.y = rb.y/Camera.main.pixelHeight;
		sourceRect.z = lt.x/Camera.main.pixelWidth;
		sourceRect.w = rb.x/Camera.main.pixelWidth;
	
		Vector4 targetRect = Vector4.zero;
		targetRect.x = lt_c.y/Camera.main.pixelHeight;
		targetRect.y = rb_c.y/Camera.main.pixelHeight;
		targetRect.z = lt_c.x/Camera.main.pixelWidth;
		targetRect.w = rb_c.x/Camera.main.pixelWidth;

		// The shader property names must match exactly, or the values have no effect.
		m_Image.material.SetVector("_Source", sourceRect);
		m_Image.material.SetVector("_Target", targetRect);
	}
}
