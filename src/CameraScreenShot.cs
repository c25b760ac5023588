using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 摄像头截图
/// </summary>
public class CameraScreenShot : MonoBehaviour
{
	/// <summary>
	/// 实例
	/// </summary>
	public static CameraScreenShot Ins = null;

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

	/// <summary>
	/// 缓存的 ParticleSystem
	/// </summary>
	ParticleSystem _m_ParticleSystem;

	/// <summary>
	/// 缓存的 ParticleSystem
	/// </summary>
	ParticleSystem m_ParticleSystem
	{
		get
		{
			return _m_ParticleSystem == null ? _m_ParticleSystem
				= this.GetComponent<ParticleSystem>() : _m_ParticleSystem;
		}
	}

	/// <summary>
	/// 缓存的 ParticleSystemRenderer
	/// </summary>
	ParticleSystemRenderer _m_ParticleSystemRenderer;

	/// <summary>
	/// 缓存的 ParticleSystemRenderer
	/// </summary>
	ParticleSystemRenderer m_ParticleSystemRenderer
	{
		get
		{
			return _m_ParticleSystemRenderer == null ? _m_ParticleSystemRenderer
				= this.GetComponent<ParticleSystemRenderer>() : _m_ParticleSystemRenderer;
		}
	}

	/// <summary>
	/// 缓存的 RectTransform
	/// </summary>
	RectTransform _m_RectTransform;

	/// <summary>
	/// 缓存的 RectTransform
	/// </summary>
	RectTransform m_RectTransform
	{
		get
		{
			return _m_RectTransform == null ? _m_RectTransform
				= this.GetComponent<RectTransform>() : _m_RectTransform;
		}
	}

	/// <summary>
	/// 缓存的 Image
	/// </summary>
	Image _m_Image;

	/// <summary>
	/// 缓存的 Image
	/// </summary>
	Image m_Image
	{
		get
		{
			return _m_Image == null ? _m_Image
				= this.GetComponent<Image>() : _m_Image;
		}
	}

	/// <summary>
	/// 缓存的 Text
	/// </summary>
	Text _m_Text;

	/// <summary>
	/// 缓存的 Text
	/// </summary>
	Text m_Text
	{
		get
		{
			return _m_Text == null ? _m_Text
				= this.GetComponent<Text>() : _m_Text;
		}
	}

	/// <summary>
	/// 缓存的 Button
	/// </summary>
	Button _m_Button;

	/// <summary>
	/// 缓存的 Button
	/// </summary>
	Button m_Button
	{
		get
		{
			return _m_Button == null ? _m_Button
				= this.GetComponent<Button>() : _m_Button;
		}
	}

	#endregion

	#endregion

	void Awake()
	{
		Ins = this;
	}

	/// <summary>
	/// 分享截屏
	/// </summary>
	public void ShareScreenShot()
	{

	}
}
