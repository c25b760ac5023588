/*
 * Spins this transform about its local Y axis at RotateSpeed degrees per second, which may be
 * negative.
 */
using UnityEngine;
using NortaLix;

public class ToyRotate:MyBehavier {
	public float RotateSpeed=180;
	void Update () {
		Vector3 eular=m_Transform.localEulerAngles;
		eular.y+=RotateSpeed*Time.deltaTime;
		// The angle is wrapped back into range by one step. For example, 350 plus 20 is 370, which
		// becomes 10.
		if (eular.y>360) {
			eular.y-=360;
		}
		if (eular.y<0) {
			eular.y+=360;
		}
		m_Transform.localEulerAngles=eular;
	}
	
	public void SetEular(float value) {
		Vector3 eular=m_Transform.localEulerAngles;
		eular.y=value;
		m_Transform.localEulerAngles=eular;
	}
}
