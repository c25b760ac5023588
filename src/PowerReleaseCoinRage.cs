/*
 * Emits coin particles on request through a scene-wide instance. EmitCoin fires count particles
 * from the ParticleSystem on this object and then asks PowerReleaseCoinRagePool to play a sound.
 * Both steps are skipped while GamerRobot reports the AI state.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class PowerReleaseCoinRage : MonoBehaviour
{
    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;
    ParticleSystem _m_ParticleSystem;
    ParticleSystemRenderer _m_ParticleSystemRenderer;

	RectTransform _m_RectTransform;
	UnityEngine.UI.Image _m_Image;
	UnityEngine.UI.Text _m_Text;
	UnityEngine.UI.Button _m_Button;

	#endregion
	
	/// <summary>
	/// Set in each Awake; the most recent instance wins, and it is not cleared on destroy.
	/// </summary>
	public static PowerReleaseCoinRage Ins = null;

	void Awake()
	{
		Ins = this;
	}

	public void EmitCoin(int count)
	{
        // In the AI state, neither particles nor sound are produced.
        if (GamerRobot.Ins.IsAIState)
        {
            return;
        }

		// The particle system is looked up on the first emit and reused afterwards.
		m_ParticleSystem.Emit(count);
		PowerReleaseCoinRagePool.PlaySound();
	}

    #region 缓存组件

	/// <summary>
	/// Lazy getters: one GetComponent call per type on first use, then the cached field.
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

	UnityEngine.UI.Image m_Image
	{
		get
		{
			return _m_Image ?? (_m_Image = GetComponent<UnityEngine.UI.Image>());
		}
	}

	UnityEngine.UI.Text m_Text
	{
		get
		{
			return _m_Text ?? (_m_Text = GetComponent<UnityEngine.UI.Text>());
		}
	}

	UnityEngine.UI.Button m_Button
	{
		get
		{
			return _m_Button ?? (_m_Button = GetComponent<UnityEngine.UI.Button>());
		}
	}

	#endregion
}
