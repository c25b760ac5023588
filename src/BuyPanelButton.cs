using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the coin shop entry: shows or hides the buy button each frame from GameProcess state and
/// opens or closes the shop panel.
/// </summary>
public class BuyPanelButton : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// 是否显示笑脸面板
	/// </summary>
	bool s_IsShowPanel;

	/// <summary>
	/// 购买按钮
	/// </summary>
	[SerializeField]
	GameObject m_BuyButton;

	/// <summary>
	/// 购买面板
	/// </summary>
	[SerializeField]
	GameObject m_BuyPanel;

	/// <summary>
	/// 文本的变换
	/// </summary>
	[SerializeField]
	Transform m_TextAnchor;

	[SerializeField]
	Transform m_TextTrans;

	[SerializeField]
	Transform m_NormalAnchor;

	/// <summary>
	/// 是否显示购买按钮
	/// </summary>
	bool s_IsBuyButtonShow = true;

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
			// Lazy caches: the component is looked up once on first use; every getter below
			// follows the same pattern.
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

	}

	/// <summary>
	/// 购买笑脸按钮点击
	/// </summary>
	public void BuyCoinPanelClick()
	{
		ShowBuyPanel();
		// Registers the close handler so the Android back key closes the panel; HideBuyPanel pops
		// it, so every open must be matched by one close.
		AndroidEscape.Ins.Push(CloseBuyPanelButtonClick);
		ClickSound.ButtonClickPlay();
	}

	/// <summary>
	/// 关闭购买笑脸面板按钮点击
	/// </summary>
	public void CloseBuyPanelButtonClick()
	{
		HideBuyPanel();
		ClickSound.ButtonClickPlay();
	}

	/// <summary>
	/// 显示购买笑脸按钮
	/// </summary>
	public void ShowBuyButton()
	{
		m_BuyButton.SetActive(true);
		m_Button.interactable = true;
		s_IsBuyButtonShow = true;
		// The text moves back to its normal anchor while the button is visible, and to
		// m_TextAnchor while hidden.
		m_TextTrans.position = m_NormalAnchor.position;
	}

	/// <summary>
	/// 隐藏购买笑脸按钮
	/// </summary>
	public void HideBuyButton()
	{
		m_BuyButton.SetActive(false);
		m_Button.interactable = false;
		s_IsBuyButtonShow = false;
		m_TextTrans.position = m_TextAnchor.position;
	}

	/// <summary>
	/// 显示购买笑脸面板
	/// </summary>
	public void ShowBuyPanel()
	{
		m_BuyPanel.SetActive(true);
		s_IsShowPanel = true;

        // The gift button and the rewarded-video coin entry are refreshed on every open, so their
        // state reflects the moment the panel appears.
        if (EntryGiftButton_Ex.ShouldEntryGiftButtonShow())
            EntryGiftButton.Ins.Show();
        else
            EntryGiftButton.Ins.Hide();

        if (MyAdsManager.Ins.HasCacheVideo())
        {
            EntryGiftButton.Ins.m_ADCoins.SetActive(true);
        }
        else
        {
            EntryGiftButton.Ins.m_ADCoins.SetActive(false);
        }


        // Tells GameProcess the shop is open; OutBuyPanel in HideBuyPanel must always follow.
        GameProcess.Ins.InBuyPanel();

		MyGoogleAnalytics.Ins.StorePanelShow();
		MyUmengManager.Ins.StorePanelShow();
	}

	/// <summary>
	/// 隐藏购买笑脸面板
	/// </summary>
	public void HideBuyPanel()
	{
		m_BuyPanel.SetActive(false);

		s_IsShowPanel = false;
		GameProcess.Ins.OutBuyPanel();

		// Touch input is locked after closing, so the tap that closed the panel does not reach the
		// game.
		PhoneScreenInput.Ins.TouchLock = true;
		// Pops the entry pushed in BuyCoinPanelClick; calling ShowBuyPanel directly leaves nothing
		// to pop here.
		AndroidEscape.Ins.Pop();
	}

	void Update()
	{
		// While the panel is open the buy button is always hidden; once closed, it follows
		// GameProcess.Ins.IsBuyPanelCanShow. The flag checks make each change run only once, not
		// every frame.
		if (s_IsShowPanel && s_IsBuyButtonShow)
		{
			HideBuyButton();
		}
		else
		{
			if (!s_IsShowPanel)
			{
				if (!GameProcess.Ins.IsBuyPanelCanShow && s_IsBuyButtonShow)
				{
					HideBuyButton();
				}
				else if (GameProcess.Ins.IsBuyPanelCanShow && !s_IsBuyButtonShow)
				{
					ShowBuyButton();
				}
			}
		}
	}
}
