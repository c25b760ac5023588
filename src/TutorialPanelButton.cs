/*
 * Slides the tutorial button between two anchors and opens the tutorial canvas when the button is
 * clicked. The root stays active while the button moves and is deactivated once the button is
 * fully hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class TutorialPanelButton:MyBehavier {
	public static TutorialPanelButton Ins=null;
	private void Awake() {
		Ins=this;
	}
	private void OnDestroy() {
		Ins=null;
	}
	
	private float s_TargetRatio=0;
	private float s_MainRatio=0;
	
	[SerializeField]RectTransform[] m_Anchor;
	[SerializeField]RectTransform m_ShowButtonTrans;
	[SerializeField]GameObject m_TheNew;
	[SerializeField]GameObject m_Root;
	
	public	void	Click() {
		TutorialCanvas.Ins.Show();
		ClickSound.ButtonClickPlay();
		// The first click ever sets the saved tutorial flag and removes the "new" badge, and later
		// clicks skip this step.
		if (Archive.CubeTutorial==false) {
			Archive.CubeTutorial=true;
			HideJumpNew();
		}
	}
	
	public	void	Show() {
		s_TargetRatio=1;
	}
	
	public	void	Hide() {
		s_TargetRatio=0;
	}
	
	public	void	ShowJumpNew() {
		m_TheNew.SetActive(true);
	}
	
	public	void	HideJumpNew() {
		m_TheNew.SetActive(false);
	}
	
	void Update () {
		if (s_MainRatio!=s_TargetRatio) {
			if (m_Root.activeSelf==false) {
				m_Root.SetActive(true);
			}
			float offset=s_TargetRatio-s_MainRatio;
			// The step limit here is 2 per second, so a full slide takes about half a second.
			offset=Mathf.Min(offset.Length(),2*Time.deltaTime)*offset.Normal();
			s_MainRatio+=offset;
			m_ShowButtonTrans.position=Vector3.Lerp(m_Anchor[0].position,m_Anchor[1].position,s_MainRatio);
		}
		else {
			// The root is turned off only when the button rests at ratio 0.
			if (s_MainRatio==s_TargetRatio && s_MainRatio==0) {
				if (m_Root.activeSelf==true) {
					m_Root.SetActive(false);
				}
			}
		}
	}
}
