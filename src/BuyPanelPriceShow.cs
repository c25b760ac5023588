using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the localized store price for one product into this Text at start. m_Index picks the
/// product: 1, 2, 4 and 8 are coin tiers, 100 is ad removal; any other value leaves the text as set
/// in the scene.
/// </summary>
public class BuyPanelPriceShow : MonoBehaviour
{
	#region Fields

	[SerializeField]
	int m_Index;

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

	void Start()
	{
		if (m_Index == 1)
		{
			// The price is shown only when the store returns a non-empty string; otherwise the
			// scene text stays as the fallback.
			string price = IAPDemo.Ins.CurrencyCodeAndPriceTwoLine("com.alnodex.cubicrage.coins_tier1");
			if (price != string.Empty && price != null)
			{
				m_Text.text = price;
			}
		}
		else if (m_Index == 2)
		{
			string price = IAPDemo.Ins.CurrencyCodeAndPriceTwoLine("com.alnodex.cubicrage.coins_tier2");
			if (price != string.Empty && price != null)
			{
				m_Text.text = price;
			}
		}
		else if (m_Index == 4)
		{
			string price = IAPDemo.Ins.CurrencyCodeAndPriceTwoLine("com.alnodex.cubicrage.coins_tier4");
			if (price != string.Empty && price != null)
			{
				m_Text.text = price;
			}
		}
		else if (m_Index == 8)
		{
			string price = IAPDemo.Ins.CurrencyCodeAndPriceTwoLine("com.alnodex.cubicrage.coins_tier8");
			if (price != string.Empty && price != null)
			{
				m_Text.text = price;
			}
		}
		else if (m_Index == 100)
		{
			// Refreshes the purchase state first, so the HasBuyRemoveInterstitial check below sees
			// the current value.
			SoomlaAndFacebook.Ins.CheckHasBuyRemoveInterstitial();

			string price = IAPDemo.Ins.CurrencyCodeAndPrice("com.alnodex.cubicrage.remove_ad");
			if (price != string.Empty && price != null)
			{
				m_Text.text = " " + TextCenter.Ins.RemoveInterstitialAds + " " + price;
			}
			else
			{
				// Without a store price a fixed fallback price is shown after the label.
				m_Text.text = " " + TextCenter.Ins.RemoveInterstitialAds + " US$0.99";
			}

			// An owned purchase overrides any price text, recolours both images and disables the
			// bottom button. m_HasBuyColor needs at least two entries.
			if (SoomlaAndFacebook.Ins.HasBuyRemoveInterstitial)
			{
				m_Text.text = TextCenter.Ins.InterstitialRemoved;
				m_InterstitialTop.color = m_HasBuyColor[0];
				m_InterstitialBottom.color = m_HasBuyColor[1];
				m_InterstitialBottom.GetComponent<Button>().interactable = false;
			}
		}
	}
}
