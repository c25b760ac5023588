/*
 * A hint panel that slides in when the player cannot afford the next bullet and still lacks some
 * bullets. It slides out when a round starts, or when the coins reach the price. Update watches
 * Archive.Coin for changes and animates the slide between m_Anchor[0] and m_Anchor[1].
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ToyTutorialUI:MyBehavier {
	public static ToyTutorialUI Ins=null;
	private void	Awake() {
		Ins=this;
	}
	void OnDestroy() {
		Ins=null;
	}
	
	private float s_MainRatio=0;
	private float s_MainRatioTarget=0;
	[SerializeField]GameObject m_ToyRoot;
	[SerializeField]Text m_TextLeft;
	[SerializeField]Text m_TextRight;
	[SerializeField]RectTransform m_RightRect;
	[SerializeField]RectTransform[] m_Anchor;
	
	
	/// <summary>
	/// -1 means no coin value has been seen yet. The first Update only records the value.
	/// </summary>
	private int s_LastCoin=-1;
	
	void Start () {
		Show();
	}
	
	public void AtGameOver() {
		Show();
	}
	
	public void AtGameStart() {
		Hide();
	}
	
	private void	AtCoinChanged() {
		// Coin changes during a round are ignored, and AtGameStart keeps the panel hidden then.
		if (GameProcess.Ins.IsGamming==true) {
			return;
		}
		// The price is indexed by how many bullets have been bought, so BulletBuyCount must be
		// within BULLET_PRICE.
		if (Archive.Coin>=BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount]) {
			Hide();
		}
		else {
			Show();
		}
	}
	
	private void	Show() {
		if (Archive.Coin>=BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount]) {
			return;
		}
		SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
		if (SoomlaAndFacebook.Ins.CountOf_BulletThatIDidntHave<=0) {
			return;
		}
		s_MainRatioTarget=1f;
	}
	
	private void	Hide() {
		s_MainRatioTarget=0f;
	}
	
	private void	Update() {
		if (s_LastCoin==-1) {
			s_LastCoin=Archive.Coin;
		}
		else {
			if (s_LastCoin!=Archive.Coin) {
				AtCoinChanged();
				s_LastCoin=Archive.Coin;
			}
		}
		if (s_MainRatio!=s_MainRatioTarget) {
			float offset=s_MainRatioTarget-s_MainRatio;
			offset=Mathf.Min(offset.Length(),5*Time.deltaTime)*offset.Normal();
			s_MainRatio+=offset;
			m_ToyRoot.transform.position=Vector3.Lerp(m_Anchor[0].position,m_Anchor[1].position,s_MainRatio);
		}
		if (m_ToyRoot.activeSelf==true) {
			m_TextLeft.text=Archive.Coin.ToString();
			m_TextRight.text=BulletConfirmButtom.BULLET_PRICE[Archive.BulletBuyCount].ToString();
			// The right-hand box is sized to half the text's preferred width.
			m_RightRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,m_TextRight.preferredWidth*0.5f);
			// Once the panel has slid fully out, its root is deactivated. The else branch
			// reactivates it as soon as the ratio rises above 0.
			if (s_MainRatio<=0) {
				m_ToyRoot.SetActive(false);
			}
			
		}
		else {
			if (m_ToyRoot.activeSelf==false && s_MainRatio>0) {
				m_ToyRoot.SetActive(true);
			}
		}
	}
}
