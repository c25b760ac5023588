/*
 * Shows a tutorial overlay at most once, as recorded in Archive, and hides it on the first frame
 * with any touch.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class RECTutorial : MyBehavier {

	public static RECTutorial Ins = null;

	[SerializeField]
	private Text m_TutorialText;

	[SerializeField]
	private GameObject m_RecTutorialObject;

	void Awake () {
		Ins = this;
	}

	void OnDestroy(){
		Ins = null;
	}

	void Start () {
		m_TutorialText.text = TextCenter.Ins.RecTutorial;
	}

	public void Show(){
		if(Archive.HasShowRecTutorial)
			return;
		m_RecTutorialObject.SetActive(true);
		// Saved as soon as the overlay appears, not when it is dismissed.
		Archive.HasShowRecTutorial = true;
	}

	void Update () {
		if(m_RecTutorialObject.activeSelf && Input.touchCount > 0){
			m_RecTutorialObject.SetActive(false);
		}
	}
}
