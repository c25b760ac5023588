using UnityEngine;
using NortaLix;

public class PokerParticle : MyBehavier
{
	[SerializeField]
	Transform m_TargetTrans;
	
	void Update()
	{
		// Each frame the particle start rotation follows the target's Z angle; start rotation is in
		// radians.
		m_ParticleSystem.startRotation = m_TargetTrans.localEulerAngles.z * Mathf.Deg2Rad;
	}
}
