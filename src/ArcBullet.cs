using UnityEngine;
using NortaLix;

public class ArcBullet : MyBehavier {

	public Bullet m_Bullet;

	// Update is called once per frame
	void Update () {

		// Reset every frame from m_Bullet.ArcLength, which must be assigned beforehand.
		m_Transform.localPosition = VectorTool.SetX(m_Transform.localPosition,m_Bullet.ArcLength);

	}
}
