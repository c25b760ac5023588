/*
 * At Start, turns off m_Animator when m_Target's CurntRandomIndex equals 2.
 */
using UnityEngine;
using NortaLix;

public class NinjaAnimEnable : MyBehavier
{
	[SerializeField]
	private BulletRandomSprite m_Target;

	private void Start()
	{
		if(m_Target.CurntRandomIndex == 2)
		{
			m_Animator.enabled = false;
		}
	}
}
