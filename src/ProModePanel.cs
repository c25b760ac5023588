/*
 * Shows an unlock notice mask: mode 1 shows the pro-mode text, 2 the dead-mode text, and any other
 * value both on two lines.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class ProModePanel : MyBehavier {

	public static ProModePanel Ins = null;

	[SerializeField]
	private GameObject m_MaskRoot;

	[SerializeField]
	private Text m_PanelText;

	void Awake(){
		Ins = this;
	}

	public void ShowMask(int mode){
		if(mode == 1)
			m_PanelText.text = TextCenter.Ins.UnlockProMode;
		else if(mode == 2)
			m_PanelText.text = TextCenter.Ins.UnlockDeadMode;
		else
			m_PanelText.text = TextCenter.Ins.UnlockProMode + "\n" + TextCenter.Ins.UnlockDeadMode;
		// HideMask pops one entry, so each ShowMask needs exactly one HideMask to keep
		// AndroidEscape balanced.
		AndroidEscape.Ins.Push(HideMask);
		m_MaskRoot.SetActive(true);
	}

	public void HideMask(){
		AndroidEscape.Ins.Pop();
		m_MaskRoot.SetActive(false);
	}
}
