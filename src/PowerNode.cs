/*
 * Flies one pooled power orb from a start point to an end point, steering it by rigidbody
 * velocity. SwitchOn places the orb, wakes its physics and launches it at speed 3 in a random
 * direction in the XZ plane. Update then bends that heading toward the end point over about two
 * seconds while speeding up. On arrival it snaps the orb to the end and calls SwitchOff, which
 * parks it and shows a burst through PowerNodeBoomPool. Start reads meshes and materials from the
 * PowerNodePool on the parent transform.
 */
using UnityEngine;
using NortaLix;

public class PowerNode : MonoBehaviour , PoolNode
{
	/// <summary>
	/// Acceleration per second squared, scaled by m_LerpRatio so it ramps from 0 to 5.
	/// </summary>
	const float VACC = 5f;
	/// <summary>
	/// Growth of m_LerpRatio per second; it reaches 1 after 2 seconds.
	/// </summary>
	const float LERP_RATIO_ACC = 0.5f;

	/// <summary>
	/// When true, Update skips the orb entirely.
	/// </summary>
	bool s_IsDeath = false;

	Vector3 m_EndPos = Vector3.zero;

	float m_V = 0f;
	Vector3 m_Dir = Vector3.zero;
	float m_LerpRatio = 0f;//dir向量前后状态差值比例

	[SerializeField]ParticleSystem m_NormalParticle;
	ParticleSystemRenderer m_PSR;

	PowerNodePool m_PNP;

    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;

    #endregion

	public void StartUp()
	{
		m_NormalParticle.Stop();
		m_Rigidbody.isKinematic = true;
		m_BoxCollider.enabled = false;
		s_IsDeath = true;
	}

	/// <summary>
	/// list needs at least two entries: the start position, then the end position.
	/// </summary>
	public void SwitchOn(params Vector3[] list)//当前位置 , 末端位置
	{
		m_NormalParticle.Play();
		m_Transform.position = list[0];
		m_Rigidbody.isKinematic = false;
		m_EndPos = list[1];
		m_BoxCollider.enabled = true;

		m_V = 3f;
		m_LerpRatio = 0f;

		// Vector2.up rotated by a random 0–360 angle passed through ToPi; its x and y become the
		// orb's x and z.
		Vector2 v = VectorTool.VectorClockwiseRotate(Vector2.up , VectorTool.ToPi(Random.Range(0f , 360f)));

		m_Dir = VectorTool.SetZ(VectorTool.SetX(Vector3.zero , v.x) , v.y);

		m_Rigidbody.velocity = m_Dir * m_V;
		
		s_IsDeath = false;
	}

	public void SwitchOff()
	{
		m_NormalParticle.Stop();
		m_Rigidbody.isKinematic = true;
		m_BoxCollider.enabled = false;
		s_IsDeath = true;

		PowerNodeBoomPool.Show(m_Transform.position);
	}

	void Update()
	{
		// Live orbs blend their current heading toward the end point with weight m_LerpRatio^1.5,
		// e.g. 0.5^1.5 ≈ 0.35 after one second, and head straight at it once the ratio reaches 1.
		if(s_IsDeath)return;

		//运动
		m_Dir = Vector3.Lerp(m_Rigidbody.velocity.normalized , m_TargetDir ,
			Mathf.Pow(m_LerpRatio , 1.5f)
		).normalized;//调用属性
		m_LerpRatio = Mathf.Min(m_LerpRatio + LERP_RATIO_ACC * Time.deltaTime , 1f);

		// Arrives when this frame's travel covers the remaining distance measured without x; the
		// orb keeps its own x and takes the end's y and z.
		if(m_V * Time.deltaTime >= m_LeftLength)//调用属性
		{
			m_Transform.position = VectorTool.SetX(m_EndPos , m_Transform.position.x);
			SwitchOff();
		}	
		else
		{
			m_Rigidbody.velocity = m_Dir * m_V;
		}

		// Speed grows only as steering takes hold: at ratio 0.5 it gains 2.5 per second.
		m_V += VACC * Time.deltaTime * m_LerpRatio;
	}

	void Start()
	{
		GameProcess.Ins.OnStyleChanged += OnStyleChanged;
		// Requires a PowerNodePool on the parent, whose mesh and materials OnStyleChanged uses.
		m_PNP = transform.parent.GetComponent<PowerNodePool>();
		m_PSR = GetComponent<ParticleSystemRenderer>();

		if(Application.loadedLevelName != "Teach")OnStyleChanged(GameProcess.Ins.BulletIndex);
	}

	void OnStyleChanged(int curnt)
	{
		// Both styles use the pool mesh, size 0.015 and rate 200; only the particle material
		// differs.
		if(curnt == 7)
		{
			m_PSR.renderMode = ParticleSystemRenderMode.Mesh;
			m_PSR.mesh = m_PNP.m_NormalMesh;
			m_PSR.material = m_PNP.m_MatrixParticleMaterial;

			m_NormalParticle.startSize = 0.015f;
			m_NormalParticle.emissionRate = 200f;
		}
		else
		{
			m_PSR.renderMode = ParticleSystemRenderMode.Mesh;
			m_PSR.mesh = m_PNP.m_NormalMesh;
			m_PSR.material = m_PNP.m_NormalParticleMaterial;

			m_NormalParticle.startSize = 0.015f;
			m_NormalParticle.emissionRate = 200f;
		}
	}

	/// <summary>
	/// Both helpers drop x from the offset, so steering and arrival work in the YZ plane.
	/// </summary>
	Vector3 m_TargetDir
	{
		get
		{
			return VectorTool.SetX(m_EndPos - m_Transform.position , 0f).normalized;
		}
	}

	float m_LeftLength
	{
		get
		{
			return VectorTool.SetX(m_EndPos - m_Transform.position , 0f).magnitude;
		}
	}

	#region 缓存组件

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
}
