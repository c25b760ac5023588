/*
 * Chooses, once at Awake, which button of each mode pair is visible: the play button when Archive
 * reports the mode unlocked, otherwise its unlock button. A later unlock shows only after this
 * object is created again.
 */
using UnityEngine;

public class StartButtonMode : MonoBehaviour {
	[SerializeField]
	private GameObject m_ProModeButton;
	[SerializeField]
	private GameObject m_NewModeButton;
	[SerializeField]
	private GameObject m_UnlockProModeButton;
	[SerializeField]
	private GameObject m_UnlockNewModeButton;
	
	void Awake () {
		if(Archive.UnlockProMode){
			m_ProModeButton.SetActive(true);
			m_UnlockProModeButton.SetActive(false);
		}else{
			m_UnlockProModeButton.SetActive(true);
			m_ProModeButton.SetActive(false);
		}

		if(Archive.UnlockDeadMode){
			m_NewModeButton.SetActive(true);
			m_UnlockNewModeButton.SetActive(false);
		}else{
			m_UnlockNewModeButton.SetActive(true);
			m_NewModeButton.SetActive(false);
		}
	}
}
