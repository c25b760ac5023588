/*
 * Fires one bullet from this gun's position through BulletPool and returns the speed it used;
 * m_Index tells the pool which gun fired.
 */
using UnityEngine;

public class Gun : MonoBehaviour {


	#region ~~~~~~~~~~~~~~~ Inspector ~~~~~~~~~~~~~~
	[SerializeField] int m_Index = 0;
	#endregion
	
	#region ~~~~~~~~~~~~~~~ Component Set ~~~~~~~~~~~~~~
	 
	Transform _m_Trans = null;

	
	Transform m_Trans { get { return _m_Trans ?? (	_m_Trans = transform	); 		} 		}

	#endregion

	#region ~~~~~~~~~~~~~~~ Methods ~~~~~~~~~~~~~~


	public float Fire () {
		// Speed grows linearly with combo count. It is 7 at 0 combos and 11 at 25, and it is
		// capped at 15 from 50 combos up.
		float speed= Mathf.Lerp(7f,15f,Mathf.Min(ComboData.Ins.ComboCount/50f,1f));
		BulletPool.Ins.FireBullet(speed,m_Index,m_Trans.position);
		return speed;
	}

	public float MenuFire () {

		float speed= 5f;
		BulletPool.Ins.FireBulletWithRandom(speed,m_Index,m_Trans.position);
		return speed;
	}

	#endregion
}
