/*
 * Button handlers for the pause screen: resume play, or leave for the Menu scene.
 */
using UnityEngine;
using NortaLix;

public class PauseMenu : MonoBehaviour {

	#region MyUnityCode
	Transform _m_Transform;
	Transform m_Transform{
		get{
			return (_m_Transform==null)?(_m_Transform=transform):_m_Transform;
		}
	}
	BoxCollider _m_BoxCollider;
	BoxCollider m_BoxCollider{
		get{
			return (_m_BoxCollider==null)?(_m_BoxCollider=GetComponent<BoxCollider>()):_m_BoxCollider;
		}
	}
	Rigidbody _m_Rigidbody;
	Rigidbody m_Rigidbody{
		get{
			return (_m_Rigidbody==null)?(_m_Rigidbody=GetComponent<Rigidbody>()):_m_Rigidbody;
		}
	}
	MeshRenderer _m_MeshRenderer;
	MeshRenderer m_MeshRenderer{
		get{
			return (_m_MeshRenderer==null)?(_m_MeshRenderer=GetComponent<MeshRenderer>()):_m_MeshRenderer;
		}
	}
	#endregion

	public void Resume(){
		// Resumes through GameProcess, then pops the current AndroidEscape entry.
		GameProcess.Ins.GameContinue();
		AndroidEscape.Ins.Pop();
	}
	public void ToMenu(){
		// Time.timeScale is global and survives a scene load, so it is set back to 1 before
		// leaving.
		Time.timeScale=1f;
		Application.LoadLevel("Menu");
		// The interstitial request comes after LoadLevel. The values 10 and 1 go unchanged to
		// MyAdsManager.
		MyAdsManager.Ins.ShowInterstitialAD(10, 1);
	}
}
