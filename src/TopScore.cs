/*
 * Shows the best score when a round ends and records a new best if the current score beats it.
 * Game mode 3 keeps its own best, separate from the other modes. A new best turns on the flag text
 * and particles and notifies ResetButton. Hide undoes what Show turned on.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class TopScore:MonoBehaviour {
	public static TopScore Ins=null;
	private void Awake() {
		Ins=this;
	}
	
	[SerializeField]Text m_Text;
	[SerializeField]GameObject m_NewBestText;
	[SerializeField]ParticleSystem m_NewBestParticle;
	
	public void Show() {
		if (GameProcess.GameMode==3) {
			// The comparison is strict: a score equal to the best is not a new best.
			if (GameProcess.Ins.Score>Archive.NewModeBestScore) {
				Archive.NewModeNewBest(GameProcess.Ins.Score);
				ShowNewBestFlag();
				ResetButton.Ins.NewHighScore();
			}
			m_Text.text=TextCenter.Ins.TopScore+" "+Archive.NewModeBestScore.ToString();
		}
		else {
			if (GameProcess.Ins.Score>Archive.BestScore) {
				Archive.NewBest(GameProcess.Ins.Score);
				ShowNewBestFlag();
				ResetButton.Ins.NewHighScore();
				// This analytics call is made only when a standard-mode best is broken.
				if (GameProcess.Ins.m_slowSpeed) {
					MyUmengManager.Ins.BreakWithSlowSpeed();
				}
			}
			else {
				// This counts finished rounds that did not beat the standard best.
				Archive.NotBreakPlayTime++;
			}
			m_Text.text=TextCenter.Ins.TopScore+" "+Archive.BestScore.ToString();
			MyUmengManager.Ins.UpdatePlayerLevel(Archive.BestScore);
		}
		
		m_Text.gameObject.SetActive(true);
	}
	
	public void Hide() {
		m_Text.gameObject.SetActive(false);
		// The particles are stopped only if the flag is showing, so a plain Hide leaves them
		// alone.
		if (m_NewBestText.activeSelf) {
			m_NewBestText.SetActive(false);
			m_NewBestParticle.Stop();
		}
	}
	
	public void ShowNewBestFlag() {
		m_NewBestText.SetActive(true);
		m_NewBestParticle.Play();
	}
	
	[ContextMenu("clear top score")]
	void ClearTopScore() {
		Archive.NewBest(0);
	}
	
	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;
	
	Transform m_Transform {
		get {
			return _m_Transform ?? (_m_Transform=transform);
		}
	}
	
	BoxCollider m_BoxCollider {
		get {
			return _m_BoxCollider ?? (_m_BoxCollider=GetComponent<BoxCollider>());
		}
	}
	
	Rigidbody m_Rigidbody {
		get {
			return _m_Rigidbody ?? (_m_Rigidbody=GetComponent<Rigidbody>());
		}
	}
	
	MeshRenderer m_MeshRenderer {
		get {
			return _m_MeshRenderer ?? (_m_MeshRenderer=GetComponent<MeshRenderer>());
		}
	}
}
