/*
 * Routes fire requests to one of the guns in m_GunArray by index. Gameplay firing is blocked while
 * the root is closed, and closed is its starting state until Open is called.
 */
using UnityEngine;

public class GunRoot : MonoBehaviour {

	#region ~~~~~~~~~~~ reference ~~~~~~~~~~~~~~

	public static GunRoot Ins = null;
	void Awake () {
		Ins = this;
	}
	#endregion

	#region ~~~~~~~~~~~~~~~ Inspector ~~~~~~~~~~~~~~
	[SerializeField] Gun[]  m_GunArray=null;	//4种枪

	#endregion
	
	#region ~~~~~~~~~~~~~~~ Component Set ~~~~~~~~~~~~~~
	Transform _m_Trans = null;
	Transform m_Trans { get { return _m_Trans ?? (	_m_Trans = transform	); 		} 		}

	#endregion

	#region ~~~~~~~~~~~~~~~ Methods ~~~~~~~~~~~~~~

	public float GunFire (int index) {
		// Returns -1 instead of a speed while closed. Callers that divide by the result get a
		// negative value.
		if(s_IsClose)
			return -1f;

		// GameStart runs before every shot, so the first shot fired is what starts the game.
		GameProcess.Ins.GameStart();
		
		return m_GunArray[index].Fire();
	}

	public float MenuGunFire (int index) {
		// Menu firing ignores the closed flag and uses the fixed-speed random variant.
		return m_GunArray[index].MenuFire();
	}

	bool s_IsClose = true;
	public void Close () {
		s_IsClose = true;
	}

	public void Open () {
		s_IsClose = false;
	}

	#endregion
}
