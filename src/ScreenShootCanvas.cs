/*
 * Fills a result card for screenshots: Show activates the instance and InsShow writes the score,
 * the best score for the current mode, a randomly tilted bullet image and a caption. The caption
 * is a random DUAN_ZI line for English or Chinese and otherwise a rank title chosen from the best
 * score; IsDZ and CurntDZ record which kind was used and its text. Show does nothing when no
 * instance exists.
 */
#pragma warning disable 168, 219

using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ScreenShootCanvas : MyBehavier {

	public bool IsDZ;
	public string CurntDZ;
	public static ScreenShootCanvas Ins = null;
	private bool s_LastGameIsGaming;

	[SerializeField]
	private Text m_Score;
	[SerializeField]
	private Text m_TopScore;
	[SerializeField]
	private Text m_DeadModeText;
	[SerializeField]
	private Image m_BulletImage;
	[SerializeField]
	private Sprite[] m_SpriteArray;
	[SerializeField]
	private RectTransform m_BulletImageRectTrans;
	[SerializeField]
	private Shadow m_BulletImageShadow;
	[SerializeField]
	private Text m_PowerName;

	void Awake () {
		Ins = this;
	}

	void OnDestroy(){
		Ins = null;
	}

	public static void Show () {
		if(Ins == null)
			return;
		Ins.gameObject.SetActive(true);
		Ins.InsShow();
	}

	public void InsShow () {
		m_Score.text = GameProcess.Ins.Score.ToString();
		// Mode 3 uses its own best score and shows the extra mode label.
		if(GameProcess.GameMode == 3){
			m_DeadModeText.gameObject.SetActive(true);
			m_TopScore.text = TextCenter.Ins.TopScore + " " + Archive.NewModeBestScore.ToString();
		}
		else{
			m_DeadModeText.gameObject.SetActive(false);
			m_TopScore.text = TextCenter.Ins.TopScore + " " + Archive.BestScore.ToString();
		}
		m_BulletImage.sprite = m_SpriteArray[GameProcess.Ins.BulletIndex];
		float _randomZ = Random.Range(-30f, 30f);
		m_BulletImageRectTrans.localEulerAngles = Vector3.zero.SetZ(_randomZ);
		// The shadow offset starts 5 units straight down and is rotated by the same angle as the
		// image, converted with ToPi.
		m_BulletImageShadow.effectDistance = (Vector2.up * -5f).VectorClockwiseRotate( _randomZ.ToPi());
		// English and Chinese show a random line at a smaller font size instead of the score-based
		// title.
		if(Archive.Language == (int)SystemLanguage.English){
			m_PowerName.fontSize = 30;
			m_PowerName.text = DUAN_ZI.englishdz[ Random.Range( 0, DUAN_ZI.englishdz.Length ) ];
			IsDZ=true;
		} else if(Archive.Language == (int)SystemLanguage.ChineseSimplified || Archive.Language == (int)SystemLanguage.Chinese ){
			m_PowerName.fontSize = 30;
			m_PowerName.text = DUAN_ZI.chinesedz[ Random.Range( 0, DUAN_ZI.chinesedz.Length ) ];
			IsDZ=true;
		} else{
			m_PowerName.fontSize = 60;
			if(GameProcess.GameMode == 3)
				m_PowerName.text = PowerNameGet(Archive.NewModeBestScore);
			else
				m_PowerName.text = PowerNameGet(Archive.BestScore);
			IsDZ = false;
		}
		// Set after every branch so it matches whichever caption is displayed.
		CurntDZ = m_PowerName.text;
	}

	public static void Hide () {
		Ins.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Thresholds are checked in rising order, so a score of 250 gets entry 3 and 4000 or more gets
	/// entry 11; PowerName needs at least 12 entries.
	/// </summary>
	string PowerNameGet(int score){
		if(score < 50)
			return TextCenter.Ins.PowerName[0];
		if(score < 100)
			return TextCenter.Ins.PowerName[1];
		if(score < 200)
			return TextCenter.Ins.PowerName[2];
		if(score < 300)
			return TextCenter.Ins.PowerName[3];
		if(score < 400)
			return TextCenter.Ins.PowerName[4];
		if(score < 500)
			return TextCenter.Ins.PowerName[5];
		if(score < 800)
			return TextCenter.Ins.PowerName[6];
		if(score < 1000)
			return TextCenter.Ins.PowerName[7];
		if(score < 1500)
			return TextCenter.Ins.PowerName[8];
		if(score < 2000)
			return TextCenter.Ins.PowerName[9];
		if(score < 4000)
			return TextCenter.Ins.PowerName[10];
		return TextCenter.Ins.PowerName[11];
	}
}
