using UnityEngine;

/// <summary>
/// Flashes the target sprites toward random colours from m_ShakeColor in proportion to the current
/// camera shake.
/// </summary>
public class CameraBackground : MonoBehaviour
{
	[SerializeField]
	SpriteRenderer[] m_TargetSprite;

	[SerializeField]
	Color[] m_ShakeColor;

	Color m_NormalColor;

	#region Properites

	#region Components

	/// <summary>
	/// 缓存的 Camera
	/// </summary>
	Camera _m_Camera;

	/// <summary>
	/// 缓存的 Camera
	/// </summary>
	Camera m_Camera
	{
		get
		{
			return _m_Camera == null ? _m_Camera
				 = Camera.main : _m_Camera;
		}
	}

	/// <summary>
	/// 缓存的 Transform
	/// </summary>
	Transform _m_Transform;

	/// <summary>
	/// 缓存的 Transform
	/// </summary>
	Transform m_Transform
	{
		get
		{
			return _m_Transform == null ? _m_Transform = this.transform : _m_Transform;
		}
	}

	/// <summary>
	/// 缓存的 BoxCollider
	/// </summary>
	BoxCollider _m_BoxCollider;

	/// <summary>
	/// 缓存的 BoxCollider
	/// </summary>
	BoxCollider m_BoxCollider
	{
		get
		{
			return _m_BoxCollider == null ? _m_BoxCollider
				= this.GetComponent<BoxCollider>() : _m_BoxCollider;
		}
	}

	/// <summary>
	/// 缓存的 Rigidbody
	/// </summary>
	Rigidbody _m_Rigidbody;

	/// <summary>
	/// 缓存的 Rigidbody
	/// </summary>
	Rigidbody m_Rigidbody
	{
		get
		{
			return _m_Rigidbody == null ? _m_Rigidbody
				= this.GetComponent<Rigidbody>() : _m_Rigidbody;
		}
	}

	/// <summary>
	/// 缓存的 MeshRenderer
	/// </summary>
	MeshRenderer _m_MeshRenderer;

	/// <summary>
	/// 缓存的 MeshRenderer
	/// </summary>
	MeshRenderer m_MeshRenderer
	{
		get
		{
			return _m_MeshRenderer == null ? _m_MeshRenderer
				= this.GetComponent<MeshRenderer>() : _m_MeshRenderer;
		}
	}

	#endregion

	#endregion

	void Start()
	{
		// The camera's background colour is read once at start and used as the resting colour.
		m_NormalColor = m_Camera.backgroundColor;
	}

	void Update()
	{
		foreach (var sprite in m_TargetSprite)
		{
			// The flash weight reaches full at a shake width of 1/300, about 0.0033.
			// timeScale scales the index, which is held below the array length; at timeScale 0 it is
			// always 0.
			sprite.color = Color.Lerp(m_NormalColor, m_ShakeColor[Mathf.Min((int)(Random.Range(0, m_ShakeColor.Length) * Time.timeScale * 1.1f), m_ShakeColor.Length - 1)], Mathf.Min(CameraShakeBridge.Ins.ShakeWidth * 300, 1));
		}
	}
}
