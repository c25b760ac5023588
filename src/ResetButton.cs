/*
 * Controls the end-of-game button group: it slides between the top and bottom transforms (ratio 0
 * is top, 1 is bottom), restarts or leaves the game with interstitial ad calls, and handles
 * sharing. Share only raises a flag; the next OnGUI takes a screenshot through ScreenShootManager,
 * wraps it in a sprite for SharePanel and keeps the texture, which UploadImage later shares with a
 * message, so UploadImage relies on an earlier Share. MoveUp and MoveDown only set the target
 * ratio that Update animates toward.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ResetButton : MonoBehaviour {

	public static ResetButton Ins = null;

	[SerializeField]
	private Transform m_TopTrans;
	[SerializeField]
	private Transform m_BottonTrans;

	[SerializeField]
	private FacebookText m_FacebookText;

	[SerializeField]
	private NativeShare m_NativeShare;

	[SerializeField]
	private DropToGround m_DropShareImage;

	[SerializeField]
	private GameObject m_ChildRoot;
	[SerializeField]
	private GameObject m_MoreGamesButton;

	public float CurntRatio{ get{ return m_CurntRatio;} }
	private float m_CurntRatio = 1f;
	private float m_TargetRatio = 1f;

	private bool s_IsNeedScreenShoot;

	Texture2D screenShoot;

	private Transform _m_Transform;
	private BoxCollider _m_BoxCollider;
	private Rigidbody _m_Rigidbody;
	private MeshRenderer _m_MeshRenderer;

	void Awake () {
		Ins = this;
	}

	public void NewHighScore(){
		m_DropShareImage.IsWorking = true;
	}

	public void Reset () {
		// No ad below 100; 100 to 149 passes 1, 150 to 999 passes 2, and 1000 or more passes 10,
		// so a score of 420 calls ShowInterstitialAD(2, 0).
		if(GameProcess.Ins.Score >= 1000)
			MyAdsManager.Ins.ShowInterstitialAD(10, 0);
		else if(GameProcess.Ins.Score >= 100)
			MyAdsManager.Ins.ShowInterstitialAD(GameProcess.Ins.Score < 150 ? 1 : 2, 0);
		GameProcess.Ins.GameReset();
		ClickSound.ButtonClickPlay();
		m_DropShareImage.IsWorking = false;
	}

	public void ToMenu () {
		Application.LoadLevel("Menu");
		ClickSound.ButtonClickPlay();
		MyAdsManager.Ins.ShowInterstitialAD(10, 1);
	}

	public void Share () {
		ClickSound.ButtonClickPlay();
		LoginFinished();
		m_DropShareImage.IsWorking = false;
		MyGoogleAnalytics.Ins.ShowNativeSharePanel();
		MyUmengManager.Ins.ShowNativeSharePanel();
	}

	public void ShowMoreGames(){
		ClickSound.ButtonClickPlay();
		MyAdsManager.Ins.ShowMoreGames();
	}

	void LoginFinished() {
		s_IsNeedScreenShoot = true;
	}

	void OnGUI() {
		if(s_IsNeedScreenShoot){
			// Cleared before capturing so one Share produces one screenshot.
			s_IsNeedScreenShoot = false;
			// Uses the current screen size, the same size ScreenShootManager gives the texture, so
			// the sprite covers the whole capture with a centred pivot.
			Rect _viewRect = new Rect(Vector2.zero, new Vector2(Screen.width, Screen.height));
			screenShoot = ScreenShootManager.GetScreenShoot();
			Sprite _sp = Sprite.Create(screenShoot, _viewRect, Vector2.one * 0.5f);
			SharePanel.Ins.Show(_sp);
		}
	}
	
	public void UploadImage(string msg) {
		m_NativeShare.ShareScreenshotWithTexture2D(screenShoot, msg);
	}

	[ContextMenu("MoveDownTest")]
	public void MoveDown () {
		m_TargetRatio = 1f;
	}

	[ContextMenu("MoveUpTest")]
	public void MoveUp () {
		m_TargetRatio = 0f;
		m_FacebookText.FlushText();
	}

	void Update () {
		if(m_CurntRatio != m_TargetRatio){
			if(!m_ChildRoot.activeSelf)
				m_ChildRoot.SetActive(true);
			if(!m_MoreGamesButton.activeSelf && MyAdsManager.Ins.HasMoreGames())
				m_MoreGamesButton.SetActive(true);
			else if(m_MoreGamesButton.activeSelf && !MyAdsManager.Ins.HasMoreGames())
				m_MoreGamesButton.SetActive(false);
			float _delta = (m_TargetRatio - m_CurntRatio) * 10 * Time.deltaTime;
			// Eases at 10 times the remaining gap per second with a floor of 0.005 per frame, then
			// snaps once the step would reach the target; a gap of 0.003 snaps at once.
			_delta = Mathf.Max(_delta.Length(), 0.005f) * _delta.Normal();
			if(_delta.Length() >= (m_TargetRatio - m_CurntRatio).Length()){
				m_CurntRatio = m_TargetRatio;
			}else{
				m_CurntRatio += _delta;
			}
			m_Transform.position = Vector3.Lerp(m_TopTrans.position, m_BottonTrans.position, m_CurntRatio);
		}else if(m_CurntRatio == m_TargetRatio && m_CurntRatio == 1f && m_ChildRoot.activeSelf){
			m_ChildRoot.SetActive(false);
		}
	}

	#region Self Component
	private Transform m_Transform {get{return _m_Transform ?? (_m_Transform = this.transform);}}
	
	private BoxCollider m_BoxCollider {get{return _m_BoxCollider ?? (_m_BoxCollider = this.GetComponent<BoxCollider>());}}
	
	private Rigidbody m_Rigidbody {get{return _m_Rigidbody ?? (_m_Rigidbody = this.GetComponent<Rigidbody>());}}
	
	private MeshRenderer m_MeshRenderer {get{return _m_MeshRenderer ?? (_m_MeshRenderer = this.GetComponent<MeshRenderer>());}}
	#endregion
}
