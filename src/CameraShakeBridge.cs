using UnityEngine;

/// <summary>
/// 摄像机震动桥梁
/// </summary>
public class CameraShakeBridge : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// 上一次的块消失计数
	/// </summary>
	int m_LastBreakCount;

	/// <summary>
	/// 摄像机震动
	/// </summary>
	[SerializeField]
	CameraShake m_CameraShake;

	#endregion

	#region Properites

	#region Components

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

	/// <summary>
	/// A MonoBehaviour is created by Unity, not through this constructor.
	/// </summary>
	private CameraShakeBridge()
	{
	}

	/// <summary>
	/// 实例
	/// </summary>
	public static CameraShakeBridge Ins = null;

	/// <summary>
	/// 缓存实例
	/// </summary>
	void Awake()
	{
		Ins = this;
	}

	/// <summary>
	/// 震动
	/// </summary>
	public void Shake(float width, float timeLength)
	{
		m_CameraShake.Shake(width, timeLength);
	}

	/// <summary>
	/// 震动的幅度
	/// </summary>
	public float ShakeWidth
	{
		get
		{
			return m_CameraShake.ShakeWidth;
		}
	}

	/// <summary>
	/// Waits until Line.LineBreakCount holds steady across two frames before acting, so row breaks
	/// spread over several frames count as one burst.
	/// </summary>
	void Update()
	{
		if (Line.LineBreakCount > 0)
		{
			if (m_LastBreakCount == Line.LineBreakCount)
			{
				// A single break only resets the counters. Each break beyond that scales the
				// reaction: for 3 rows, shake 0.009 for 0.3 s, top knock-back 0.3, bottom length
				// 8, bottom knock-back 0.5.
				if (m_LastBreakCount > 1)
				{
					m_CameraShake.Shake(0.003f * m_LastBreakCount, 0.3f);
					TopPosManager.Ins.KnockBack(0.1f * m_LastBreakCount);
					BottomSpeedManager.Ins.KnockBackLength(m_LastBreakCount * 2 + 2);
					BottomSpeedManager.Ins.KnockBack(m_LastBreakCount * 0.1f + 0.2f);
				}
				m_LastBreakCount = 0;
				Line.LineBreakCount = 0;
			}
			else
			{
				m_LastBreakCount = Line.LineBreakCount;
			}
		}
	}
}
