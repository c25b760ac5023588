/*
 * Language buttons call LanguageButtonClick, which sets TextCenter's language and then hides the
 * panel, popping the escape entry that OptionUi pushed when it opened the panel. IndexThatISelect
 * only records an index.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class LanguagePanel : MyBehavier {
	public int s_LastSelectIndex{get;private set;}

	public Text[] m_ButtonText;

	public void Hide(){
        ClickSound.ButtonClickPlay();
		gameObject.SetActive (false);
        AndroidEscape.Ins.Pop();

    }

	public void LanguageButtonClick(int index){
		ClickSound.ButtonClickPlay();
		TextCenter.Ins.SetLanguageByUserSelect (index);
		Hide ();
	}

	public void IndexThatISelect(int index){
		s_LastSelectIndex = index;
	}
}
