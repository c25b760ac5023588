/*
 * CameraToOrth switches the camera to orthographic and plays the particle effect, plus the audio
 * when Archive.Voice is on. CamreaToPr restores perspective.
 */
using UnityEngine;
using NortaLix;

public class MenuCoinAnimAidCamera : MyBehavier {
	[SerializeField]
	private Camera m_Camera;
	[SerializeField]
	private ParticleSystem m_Particle;
	[SerializeField]
	private AudioSource m_Auido;

	public void CameraToOrth(){
		m_Camera.orthographic = true;
		m_Particle.Play();
		if(Archive.Voice){
			m_Auido.Play();
		}
	}

	public void CamreaToPr(){
		m_Camera.orthographic = false;
	}
}
