/*
 * Drives a power bar's shader and marker each frame from the score level and power count. Start
 * subscribes to style changes and caches the renderer's material. Update then pushes into that
 * material the bar's left and right world x, two neighbouring level colours and an eased fill
 * ratio; it also slides the marker by power modulo 5 and toggles a release particle when power
 * drops. OnStyleChanged swaps the bar and particle materials and re-caches the material, so Update
 * writes to the one now on the renderer. In TEACH mode both Start and Update return at once.
 */
using UnityEngine;
using NortaLix;

public class PowerBarColor : MonoBehaviour
{
	/// <summary>
	/// True while the release particle is playing; it is set on a power drop and cleared on the
	/// next frame without one.
	/// </summary>
	bool s_IsPowerReleaseParticlePlay = false;

	/// <summary>
	/// Eased fill ratio sent to the shader as _Ratio; it chases s_TargetRatio, which is read from
	/// ScoreLevel each frame.
	/// </summary>
	float s_CurntRatio = 0f;
	float s_TargetRatio = 0f;

	Material m_Mat;

	[SerializeField]Transform m_Left;
	[SerializeField]Transform m_Right;
	[SerializeField]Color[] m_ColorArray;
	[SerializeField]Color[] m_MatrixColorArray;

	[SerializeField]Transform m_Curnt;
	[SerializeField]ParticleSystem m_PowerReleaseParticle;

	[SerializeField]Material m_NormalMat;
	[SerializeField]Material m_MatrixMat;

	[SerializeField]Material m_NormalParticleMat;
	[SerializeField]Material m_MatrixParticleMat;

    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;
    [SerializeField]ParticleSystemRenderer m_PSR;

    #endregion

	/// <summary>
	/// Power seen on the previous frame; starting at -1 means the first frame cannot count as a
	/// drop for any power of zero or more.
	/// </summary>
	int s_LastPowerCount = -1;

	// Use this for initialization
	void Start ()
	{
		if(GameProcess.GameMode == GameMode.TEACH)return;
		
		GameProcess.Ins.OnStyleChanged += OnStyleChanged;

		if(Application.loadedLevelName != "Teach")OnStyleChanged(GameProcess.Ins.BulletIndex);

		// Read after OnStyleChanged, so m_Mat is the material the renderer holds once the style
		// has been applied.
		m_Mat = m_MeshRenderer.material;
		m_Mat.SetFloat("_Left",m_Left.position.x);
		m_Mat.SetFloat("_Right",m_Right.position.x);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameProcess.GameMode == GameMode.TEACH)return;

		// Level 1 maps to colour indices 0 and 1, so the level must be at least 1 and the colour
		// arrays need at least CurntScoreLevel + 1 entries.
		int targetIndex = ScoreLevel.Ins.CurntScoreLevel - 1;

		m_Mat.SetFloat("_Left",m_Left.position.x);
		m_Mat.SetFloat("_Right",m_Right.position.x);
		m_Mat.SetColor("_LastColor",m_CurntColorArray(targetIndex));
		m_Mat.SetColor("_CurntColor",m_CurntColorArray(targetIndex + 1));
		// The ratio is written before it is advanced below, so the shader shows last frame's
		// value.
		m_Mat.SetFloat("_Ratio",s_CurntRatio);

		s_TargetRatio = ScoreLevel.Ins.CurntScoreLevelRatio;

		if(s_CurntRatio != s_TargetRatio)
		{
			float step = s_TargetRatio - s_CurntRatio;
			// Closes 10x the gap per second with a floor of 0.001 per frame, never past the target.
			// Example: gap 0.5 at dt 0.02 gives a step of 0.1.
			step = Mathf.Min(Mathf.Max(VectorTool.Length(step) * Time.deltaTime * 10f , 0.001f), VectorTool.Length(step)) * VectorTool.Normal(step);
			s_CurntRatio += step;
		}

		// Marker x cycles across -0.5..0.5 every 5 power: power 7 gives 7 % 5 = 2, 2 / 5 = 0.4, x
		// = -0.1; power 5 wraps back to -0.5.
		m_Curnt.localPosition = VectorTool.SetX(m_Curnt.localPosition,Mathf.Lerp(-0.5f,0.5f,PowerData.Ins.Power % 5 / 5f));

		// Play starts on a frame where power fell below last frame's value; Stop comes on the
		// first later frame where it did not fall further.
		if(s_IsPowerReleaseParticlePlay && s_LastPowerCount <= PowerData.Ins.Power)
		{
			m_PowerReleaseParticle.Stop();
			s_IsPowerReleaseParticlePlay = false;
		}
		else if(!s_IsPowerReleaseParticlePlay && s_LastPowerCount > PowerData.Ins.Power)
		{
			m_PowerReleaseParticle.Play();
			s_IsPowerReleaseParticlePlay = true;
		}

		s_LastPowerCount = PowerData.Ins.Power;
	}

	public Vector3 TopPos
	{
		get
		{
			return m_Curnt.position;
		}
	}

	public void PowerNodeGet()
	{
	}

	public void OnStyleChanged(int curnt)
	{
		// Style index 7 selects the Matrix bar and particle materials; every other index uses the
		// normal ones.
		if(curnt == 7)
		{
			m_MeshRenderer.material = m_MatrixMat;
			m_Mat = m_MeshRenderer.material;
			
			m_PSR.material = m_MatrixParticleMat;
		}
		else
		{
			m_MeshRenderer.material = m_NormalMat;
			m_Mat = m_MeshRenderer.material;

			m_PSR.material = m_NormalParticleMat;
		}

		// The shader bounds are sent again to the newly cached material.
		m_Mat.SetFloat("_Left",m_Left.position.x);
		m_Mat.SetFloat("_Right",m_Right.position.x);
	}

	/// <summary>
	/// Chooses the colour table by the live BulletIndex, not by the style passed to OnStyleChanged;
	/// the index must lie inside the chosen array.
	/// </summary>
	Color m_CurntColorArray(int index)
	{
		if(GameProcess.Ins.BulletIndex == 7)return m_MatrixColorArray[index];
		return m_ColorArray[index];
	}

	#region 缓存组件

	/// <summary>
	/// Each cached getter fetches its component on first use and reuses it afterwards.
	/// </summary>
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
