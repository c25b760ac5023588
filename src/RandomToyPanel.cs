/*
 * Runs a pop-up offer to buy a random bullet for coins as a small state machine: -1 before Start,
 * 0 idle, 1 opening, 2 open, 3 closing. Show opens it only from idle, only when the current price
 * is affordable and a bullet index above 0 is available. Update animates the panel height toward
 * the target ratio, advances opening to open, and returns to idle once the panel has shrunk to
 * zero.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class RandomToyPanel : MyBehavier {
	
	public static RandomToyPanel Ins = null;

	private const float PANEL_MAX_HEIGHT = 180f;
	private const float PANEL_MIN_HEIGHT = 30f;

	private int s_CurntRandomIndex = -1;

	private int s_MainState = -1;

	private bool HasClickBuy;

	private float s_PanelScaleRatio;
	private float s_PanelScaleRatioTarget;

	[SerializeField]
	private GameObject m_Root;

	[SerializeField]
	private RectTransform m_PanelRectTrans;

	[SerializeField]
	private Text m_PriceText;

	void Awake () {
		Ins = this;
	}
	
	void OnDestroy(){
		Ins = null;
	}

	void Start () {
		s_MainState = 0;
	}
	
	public bool Show () {
		HasClickBuy = false;
		if(s_MainState != 0)
			return false;
		// The price tier is Archive.BulletBuyCount, so each purchase raises the next price.
		if(Archive.Coin < BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount])
			return false;
		m_PriceText.text = BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount].ToString();
		int _bulletIndex = SoomlaAndFacebook.Ins.GetRandomBulletThatIDidntHave_AfterCheck();
		if(_bulletIndex <= 0)
			return false;
		s_CurntRandomIndex = _bulletIndex;
		s_PanelScaleRatioTarget = 1f;
		s_MainState = 1;
		return true;
	}

	public void Hide () {
		s_PanelScaleRatioTarget = 0f;
		if(s_MainState == 2)
			s_MainState = 3;
		GameProcess.Ins.GiftPanelClose(1);
	}

	void Update () {
		if(s_PanelScaleRatio != s_PanelScaleRatioTarget){
			float _delta = s_PanelScaleRatioTarget - s_PanelScaleRatio;
			_delta = Mathf.Min(_delta.Length(), 5f * Time.deltaTime) * _delta.Normal();
			s_PanelScaleRatio += _delta;
			// Opening eases with exponent 3 and other states with 0.5: at ratio 0.5 the height is
			// 30 + 150 * 0.125 = 48.75 while opening and about 30 + 150 * 0.707 = 136 otherwise.
			float _height = Mathf.Lerp(PANEL_MIN_HEIGHT, PANEL_MAX_HEIGHT, Mathf.Pow(s_PanelScaleRatio, s_MainState == 1 ? 3f : 0.5f));
			m_PanelRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _height);
		}else if(s_PanelScaleRatio == 1f && s_MainState == 1){
			s_MainState = 2;
		}
		// The root is switched off and the state set back to idle only once the ratio is exactly
		// 0.
		if(s_PanelScaleRatio == 0f && m_Root.activeSelf){
			m_Root.SetActive(false);
			s_MainState = 0;
		}else if(s_PanelScaleRatio > 0f && !m_Root.activeSelf){
			m_Root.SetActive(true);
		}
	}

	public void CloseButtonClick () {
		if(s_MainState != 2)
			return;
		Hide();
		ClickSound.ButtonClickPlay();
	}

	public void BuyTheToyClick () {

		if(HasClickBuy){
			Archive.GetBullet(s_CurntRandomIndex);
			Hide();
			return;
		}

		HasClickBuy = true;

		Archive.GetBullet(s_CurntRandomIndex);
		// The price is read before BulletBuyCount is incremented below, so the charge and the
		// analytics call use the same tier.
		Archive.Coin -= BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount];

		MyUmengManager.Ins.BuyBulletWithCoins(BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount]);

		Archive.BulletBuyCount ++;
		BulletSelectButton.Ins.HasNewBullet = true;
		SoomlaAndFacebook.Ins.CheckAllBulletIsHave();

		ToyPanelUI.Show(s_CurntRandomIndex);

		Hide();

		ClickSound.ButtonClickPlay();
	}
}
