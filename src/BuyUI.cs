using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Click handlers for the coin shop: coin packs, ad removal and the rewarded video.
/// </summary>
public class BuyUI : MonoBehaviour
{
	#region Fields

	[SerializeField]
	Text m_RemoveInterstitial;

	/// <summary>
	/// 插页式广告按钮
	/// </summary>
	[SerializeField]
	Image m_InterstitialTop;

	/// <summary>
	/// 插页式广告按钮
	/// </summary>
	[SerializeField]
	Image m_InterstitialBottom;

	/// <summary>
	/// 插页式广告按钮已购买颜色
	/// </summary>
	[SerializeField]
	Color[] m_HasBuyColor;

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


	public void Button_1_Click()
	{
        SoomlaAndFacebook.Ins.BuyCoins1();
		ClickSound.ButtonClickPlay();
	}

	public void Button_2_Click()
	{
        SoomlaAndFacebook.Ins.BuyCoins2();
		ClickSound.ButtonClickPlay();
	}

	public void Button_4_Click()
	{
        SoomlaAndFacebook.Ins.BuyCoins4();
		ClickSound.ButtonClickPlay();
	}

	public void Button_8_Click()
	{
        SoomlaAndFacebook.Ins.BuyCoins8();
		ClickSound.ButtonClickPlay();
	}

	/// <summary>
	/// 去除插页式广告按钮点击
	/// </summary>
	public void RemoveIntersitialAdsButtonClick()
	{
		// Ad removal is bought only once. Later clicks do nothing and play no sound.
		if (!SoomlaAndFacebook.Ins.HasBuyRemoveInterstitial)
		{
			SoomlaAndFacebook.Ins.BuyRemoveInterstitial(BuyRemoveInterstitialCallBack);
			ClickSound.ButtonClickPlay();
		}
	}

	/// <summary>
	/// 购买去除插页式广告回调
	/// </summary>
	void BuyRemoveInterstitialCallBack()
	{
		// Runs after a successful purchase and mirrors the owned state set in BuyPanelPriceShow.
		// m_HasBuyColor needs two entries.
		m_RemoveInterstitial.text = TextCenter.Ins.InterstitialRemoved;
		m_InterstitialTop.color = m_HasBuyColor[0];
		m_InterstitialBottom.color = m_HasBuyColor[1];
		m_InterstitialBottom.GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// 显示广告按钮点击回调
	/// </summary>
	public void ShowADClick()
	{
		// Sets the reward tag before the video is shown, so the ad callback knows which reward to
		// grant.
		ADSManager.ADCallBackFlag = "ADcoins";
		ClickSound.ButtonClickPlay();
        MyAdsManager.Ins.ShowRewardVideo();
	}
}
