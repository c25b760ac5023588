/*
 * Disables the given Animator when the linked Bullet raises OnDeath, so the animated parts stop
 * updating once the bullet dies.
 */
using UnityEngine;
using NortaLix;

public class LightSowrdTrailManager : MyBehavier {
	 
	[SerializeField] Animator m_Anim = null;
	[SerializeField] Bullet m_Bullet = null;
	void Start () {
		m_Bullet.OnDeath += OnBulletDeath ;
	}

	void OnBulletDeath () {
		m_Anim.enabled = false;
	}
}
