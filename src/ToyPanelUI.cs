/*
 * A gift-opening panel. Show opens it for a card index, and the player taps a spinning toy. Each
 * tap speeds the spin, and the fifth tap hides the toy, plays the boom and reveals the card. Two
 * seconds later the Go button slides in, and ChangeCardClick applies the card as the game style
 * and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ToyPanelUI:MyBehavier {
	private static ToyPanelUI Ins=null;
	private void Awake() {
		Ins=this;
		// The child is switched on here, and then CloseSelf deactivates this whole object, so the
		// panel starts hidden but ready.
		Ins.transform.GetChild(0).gameObject.SetActive(true);
		Ins.CloseSelf();
	}
	
	void OnDestroy() {
		Ins=null;
	}
	int MAX_TOY_CLICK_COUNT=5;
	
	/// <summary>
	/// 0 closed, 1 waiting for taps, 2 card revealed.
	/// </summary>
	int s_MainState=0;
	int s_ToyClickCount=0;
	
	/// <summary>
	/// Slide progress of the Go button, 0 at m_GoAnchor[1] and 1 at m_GoAnchor[0]. Update moves it
	/// toward the target.
	/// </summary>
	float s_GoButtonRatio=0;
	float s_GoButtonRatioTarget=0;
	
	[SerializeField]ToyRotate m_ToyBox;
	[SerializeField]MeshRenderer m_ToyMeshRenderer;
	[SerializeField]ToyPanelCard m_Card;
	[SerializeField]ParticleSystem m_BoomParticle;
	[SerializeField]GameObject m_CameraRoot;
	[SerializeField]Button m_ToyClickButton;
	[SerializeField]GameObject m_GoButton;
	[SerializeField]RectTransform[] m_GoAnchor;
	[SerializeField]Image m_FingerImage;
	[SerializeField]AudioSource m_BoomSound;
	[SerializeField]AudioSource m_SecondBoomSound;
	[SerializeField]Text m_NameText;
	
	public static void Show(int index) {
		Ins.gameObject.SetActive(true);
		Ins.Init(index);
	}
	
	private void	StopEscapeButton() {
	}
	
	int s_CardIndex=-1;
	public void Init(int index) {
		// An empty handler is pushed onto AndroidEscape while the panel is open. ChangeCardClick
		// pops it.
		AndroidEscape.Ins.Push(StopEscapeButton);
		s_CardIndex=index;
		m_Card.SetSprite(index);
		m_CameraRoot.SetActive(true);
		m_ToyClickButton.interactable=true;
		m_ToyBox.enabled=true;
		m_ToyBox.RotateSpeed=0;
		m_ToyBox.SetEular(0);
		m_ToyMeshRenderer.enabled=true;
		s_ToyClickCount=0;
		s_GoButtonRatio=0;
		s_GoButtonRatioTarget=0;
		m_GoButton.transform.position=m_GoAnchor[1].transform.position;
		Debug.Log("m_GoButton.transform.position = m_GoAnchor[1].transform.position;  "+m_GoButton.transform.position+"  "+m_GoAnchor[1].transform.position);
		s_GoButtonRatio=0;
		s_GoButtonRatioTarget=0;
		s_MainState=1;
		m_FingerImage.enabled=true;
		m_NameText.gameObject.SetActive(false);
		// The index is also used into TextCenter.Ins.Bullet, so it must be valid for both arrays.
		m_NameText.text=TextCenter.Ins.Bullet[index];
	}
	
	public void ToyClick() {
		s_ToyClickCount++;
		if (s_ToyClickCount>=MAX_TOY_CLICK_COUNT) {
			m_ToyMeshRenderer.enabled=false;
			m_ToyBox.RotateSpeed=0;
			m_ToyBox.enabled=false;
			m_ToyClickButton.interactable=false;
			s_ToyClickCount=0;
			m_BoomParticle.Play();
			m_Card.Show();
			s_MainState=2;
			m_FingerImage.enabled=false;
			if (TextCenter.Ins.NeedBulletName==true) {
				m_NameText.gameObject.SetActive(true);
			}
			if (Archive.Voice==true) {
				m_BoomSound.Play();
				// The second boom sound follows 0.2 s after the first, and only when voice is on.
				Invoke("SecondBoom",0.2f);
			}
			Invoke("ShowUI",2f);
		}
		else {
			// The spin speed grows with the tap count: 1 gives 180, 2 about 509, 3 about 935 and 4
			// gives 1440 degrees per second.
			m_ToyBox.RotateSpeed=Mathf.Pow(s_ToyClickCount,1.5f)*180;
			ClickSound.GiftClickPlay();
		}
	}
	private void	SecondBoom() {
		m_SecondBoomSound.Play();
	}
	
	private void ShowUI() {
		s_GoButtonRatioTarget=1;
	}
	
	public void ChangeCardClick() {
		// The revealed card index becomes the game style.
		GameProcess.Ins.Style=s_CardIndex;
		CloseSelf();
		ClickSound.ButtonClickPlay();
		AndroidEscape.Ins.Pop();
		
		MyAdsManager.Ins.ShowInterstitialAD(10,0);
	}
	
	private void CloseSelf() {
		m_FingerImage.enabled=false;
		m_GoButton.transform.position=m_GoAnchor[1].transform.position;
		s_GoButtonRatio=0;
		s_GoButtonRatioTarget=0;
		m_CameraRoot.SetActive(false);
		m_Card.Hide();
		s_MainState=0;
		gameObject.SetActive(false);
	}
	
	void	Update () {
		if (s_GoButtonRatioTarget!=s_GoButtonRatio) {
			float offset=s_GoButtonRatioTarget-s_GoButtonRatio;
			offset=Mathf.Min(offset.Length(),5*Time.deltaTime)*offset.Normal();
			s_GoButtonRatio+=offset;
		}
		// The 1.5 power eases the motion. At ratio 0.5 the button sits about 35% of the way from
		// anchor 1 to anchor 0.
		m_GoButton.transform.position=Vector3.Lerp(m_GoAnchor[1].position,m_GoAnchor[0].position,Mathf.Pow(s_GoButtonRatio,1.5f));
	}
}
