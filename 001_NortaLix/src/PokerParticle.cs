using UnityEngine;
using NortaLix;

public class PokerParticle : MyBehavier
{
	[SerializeField]
	Transform m_TargetTrans;
	
	void Update()
	{
		// Each frame the particle start rotation follows the target's Z angle.
		m_ParticleSystem.startRotation = m_TargetTrans.localEulerAngles.z;
	}
}
