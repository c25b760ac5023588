/*
 * Starts a game in one of three modes. Each handler plays the click sound when Archive.Voice is
 * on, stores the mode number in the static GameProcess.GameMode for the loaded scene to read,
 * loads a scene and then calls DestoryBanner. The cached component properties at the end fill
 * their backing fields on first access.
 */
using UnityEngine;

public class MenuStartButton : MonoBehaviour {
	[SerializeField]
	private AudioSource m_Sound;

	private Transform _m_Transform;
	private BoxCollider _m_BoxCollider;
	private Rigidbody _m_Rigidbody;
	private MeshRenderer _m_MeshRenderer;

	public void Click(){
		if(Archive.Voice){
			m_Sound.Play();
		}
		// Normal mode is 1. While Archive.HasWatchTeach is false, the Teach scene loads instead of
		// Game.
		GameProcess.GameMode = 1;
        if (Archive.HasWatchTeach)
        {
            UnityEngine.Application.LoadLevel("Game");
        }
        else
        {
            UnityEngine.Application.LoadLevel("Teach");
        }
        MyAdsManager.Ins.DestoryBanner ();
	}

	public void ProModeClick(){
		if(Archive.Voice){
			m_Sound.Play();
		}
		GameProcess.GameMode = 2;
        UnityEngine.Application.LoadLevel("Game");
        MyAdsManager.Ins.DestoryBanner ();
	}

	public void NewModeClick(){
		if(Archive.Voice){
			m_Sound.Play();
		}
		GameProcess.GameMode = 3;
        UnityEngine.Application.LoadLevel("Game");
       MyAdsManager.Ins.DestoryBanner ();
	}

	public void ToTeach(){
        UnityEngine.Application.LoadLevel("Teach");
		MyAdsManager.Ins.DestoryBanner ();
	}

	private Transform m_Transform{
		get{ return _m_Transform ?? (_m_Transform = transform); }
	}

	private BoxCollider m_BoxCollider{
		get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
	}

	private Rigidbody m_Rigidbody{
		get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
	}

	private MeshRenderer m_MeshRenderer{
		get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
	}
}
