/*
 * A tutorial overlay. Show hides the gun, displays the root and registers the close handler with
 * AndroidEscape. Hide reverses those steps, so each Show needs exactly one Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class TutorialCanvas:MyBehavier {
	public static TutorialCanvas Ins=null;
	
	private void Awake() {
		Ins=this;
	}
	
	void OnDestroy() {
		Ins=null;
	}
	[SerializeField]GameObject m_TutorialRoot;
	[SerializeField]Text[] m_TextArray;
	
	void Start () {
		LanguageSet();
	}
	
	public void Show() {
		GunRoot.Ins.Close();
		m_TutorialRoot.SetActive(true);
		AndroidEscape.Ins.Push(CloseButtonClick);
	}
	
	public void Hide() {
		if (GameProcess.Ins.IsGameReady==true) {
			// The gun returns only if the game is in its ready state.
			GunRoot.Ins.Open();
		}
		m_TutorialRoot.SetActive(false);
		AndroidEscape.Ins.Pop();
	}
	
	public	void	CloseButtonClick() {
		Hide();
		ClickSound.ButtonClickPlay();
	}
	
	/// <summary>
	/// Fills the six labels in a fixed order, so m_TextArray needs at least six entries.
	/// </summary>
	private	void	LanguageSet() {
		m_TextArray[0].text=TextCenter.Ins.GreenBrick;
		m_TextArray[1].text=TextCenter.Ins.RedBrick;
		m_TextArray[2].text=TextCenter.Ins.BlackBrick;
		m_TextArray[3].text=TextCenter.Ins.PurpleBrick;
		m_TextArray[4].text=TextCenter.Ins.Combo8;
		m_TextArray[5].text=TextCenter.Ins.Energy;
		Debug.Log(TextCenter.Ins.Energy);
	}
}
