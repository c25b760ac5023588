/*
 * Maps keyboard keys to game actions. Holding Z, X, C and V together while the game is ready
 * starts the robot, and holding D and F during play stops it. While the robot is working, the rest
 * of the keys are skipped: manual firing on Q, W, E and R (guns 0 to 3), reset on A and reborn on
 * S.
 */
using UnityEngine;
 

public class KeyboardInput : MonoBehaviour {
	
	Transform _m_Trans = null;
	Transform m_Trans { get { return _m_Trans ?? (	_m_Trans = transform	); } 	}

	void Update () {

		if(GameProcess.Ins.IsGameReady)
		if(Input.GetKey(KeyCode.Z)&&Input.GetKey(KeyCode.X)&&Input.GetKey(KeyCode.C)&&Input.GetKey(KeyCode.V)){
			GamerRobot.Ins.StartWork();
		}

		if(GameProcess.Ins.IsGamming)
		if(Input.GetKey(KeyCode.D)&&Input.GetKey(KeyCode.F)){
			GamerRobot.Ins.StopWork();
		}

		if(GamerRobot.Ins.IsWorking)
			return;
		if(Input.GetKeyDown(KeyCode.Q)){
			GunRoot.Ins.GunFire(0);
		}
			
		if(Input.GetKeyDown(KeyCode.W)){
			GunRoot.Ins.GunFire(1);	
		}
		if(Input.GetKeyDown(KeyCode.E)){
			GunRoot.Ins.GunFire(2);
		}
		if(Input.GetKeyDown(KeyCode.R)){
			GunRoot.Ins.GunFire(3);
		}


		if(Input.GetKeyDown(KeyCode.A)){
			GameProcess.Ins.GameReset();
		}

		if(Input.GetKeyDown(KeyCode.S)){
			GameProcess.Ins.Reborn();
		}

	}

}
