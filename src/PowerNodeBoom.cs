/*
 * Plays a one-shot particle burst at a given point as a pooled node. Start subscribes to style
 * changes and applies the current style, which sets the particle material and start size. SwitchOn
 * moves the object to the first position and emits a fixed count of particles, which then run out
 * on their own. PowerNode.SwitchOff reaches it through PowerNodeBoomPool.Show.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class PowerNodeBoom : MonoBehaviour , PoolNode
{
	[SerializeField]Material m_NormalMat;
	[SerializeField]Material m_MatrixMat;

	#region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;
    ParticleSystem _m_ParticleSystem;
    ParticleSystemRenderer _m_ParticleSystemRenderer;

	RectTransform _m_RectTransform;
	Image _m_Image;
	Text _m_Text;
	Button _m_Button;

	#endregion

	void Start()
	{
		GameProcess.Ins.OnStyleChanged += OnStyleChanged;
		OnStyleChanged(GameProcess.Ins.BulletIndex);
	}

	public void StartUp()
	{
		
	}

	public void SwitchOn(params Vector3[] list)
	{
		// list must hold at least one position. Style 7 emits 3 particles, any other style 30.
		m_Transform.position = list[0];
		if(GameProcess.Ins.BulletIndex == 7)m_ParticleSystem.Emit(3);
		else m_ParticleSystem.Emit(30);
	}

	public void SwitchOff()
	{

	}

	void OnStyleChanged(int curnt)
	{
		// Index 7 takes the Matrix material with start size 0.01; others use the normal material
		// at 0.06.
		if(curnt == 7)
		{
			m_ParticleSystemRenderer.material = m_MatrixMat;
			m_ParticleSystem.startSize = 0.01f;
		}
		else
		{
			m_ParticleSystemRenderer.material = m_NormalMat;
			m_ParticleSystem.startSize = 0.06f;
		}
	}

    #region 缓存组件

	/// <summary>
	/// Component lookups run once each on first use and are then cached in the matching field.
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

	ParticleSystem m_ParticleSystem
	{
		get
		{
			return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>());
		}
	}

	ParticleSystemRenderer m_ParticleSystemRenderer
	{
		get
		{
			return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>());
		}
	}

	#endregion

	#region UI缓存

	RectTransform m_RectTransform
	{
		get
		{
			return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>());
		}
	}

	Image m_Image
	{
		get
		{
			return _m_Image ?? (_m_Image = GetComponent<Image>());
		}
	}

	Text m_Text
	{
		get
		{
			return _m_Text ?? (_m_Text = GetComponent<Text>());
		}
	}

	Button m_Button
	{
		get
		{
			return _m_Button ?? (_m_Button = GetComponent<Button>());
		}
	}

	#endregion
}
