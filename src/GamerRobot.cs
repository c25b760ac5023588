/*
 * Acts as an auto-player. While working, it fires the gun lane that MapData picks each time a
 * countdown runs out, then sets the next wait from that lane's length divided by the speed the gun
 * returned. StartWork and StopWork turn it on and off and switch GameProcess between robot and
 * normal scoring. IsAIState stays true for three seconds after StopWork, through a delayed
 * OutAIState call. The static Ins is set in Awake, so callers must not use it before then.
 */
using UnityEngine;
using NortaLix;

public class GamerRobot : MonoBehaviour {

	#region ~~~~~~~~~~~ reference ~~~~~~~~~~~~~~

	public static GamerRobot Ins = null;
	void Awake () {
		Ins = this;
	}

	#region ~~~~~~~~~~~ State Field ~~~~~~~~~~~~ 

	//ReadOnly
	bool s_IsAIState = false;
	public bool IsWorking { get { 	return s_IsWorking ; 	}	}
	public bool IsAIState { get{ 	return s_IsAIState; 	}  }

	#endregion

	#endregion

	#region ~~~~~~~~~~~~~~~ Inspector ~~~~~~~~~~~~~~

	[SerializeField] bool s_IsWorking = false;

	#endregion
 
	#region ~~~~~~~~~~~~~~~ Component Set ~~~~~~~~~~~~~~

	Transform _m_Transform = null;
	BoxCollider _m_BoxCollider = null;
	Rigidbody _m_Rigidbody = null;
	MeshRenderer _m_MeshRenderer = null;

	Transform m_Transform { get { return _m_Transform ?? (	_m_Transform = transform	); 		} 		}
	BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (	_m_BoxCollider = GetComponent<BoxCollider>()	); 		} 		}
	Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (	_m_Rigidbody = GetComponent<Rigidbody>()	); 		} 		}
	MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (	_m_MeshRenderer = GetComponent<MeshRenderer>()	); 		} 		}

	#endregion
 

	#region ~~~~~~~~~~~~~~~ Methods ~~~~~~~~~~~~~~
	public void StartWork () {
		// Cancelling first stops a pending OutAIState from a recent StopWork from clearing the AI
		// flag after the robot has restarted.
		CancelInvoke("OutAIState");
		Reset();
		s_IsWorking = true;
		s_IsAIState = true;
		GameProcess.Ins.ChangeToRobotScore();
		
	}

	public void StopWork () {
		s_IsWorking = false;
		// IsAIState lags IsWorking by three seconds, and a StartWork within that window cancels
		// the reset.
		Invoke("OutAIState",3f);
		GameProcess.Ins.ChangeToNormalScore();
	}

	void OutAIState () {
		s_IsAIState = false;
	}

	public void Reset () {
		// Rewinds MapData's checkpoint cursor before asking it for a fresh index, so the robot
		// starts from the map's first right point.
		MapData.Ins.ResetNextRightCheckPoint();
		m_NextRightIndex_Flush();
	}
	#endregion

	bool s_LastIsWorking = false;

	int m_LastRightIndex = -1 , m_NextRightIndex = -1;
	Countdown m_CountDown = new Countdown(0f);
	void Update () {
		if(!s_IsWorking)
			return;

		if(m_CountDown.IsCountdownOver){        //自动射击
			float speed = GunRoot.Ins.GunFire(m_NextRightIndex);
			// Wait equals lane length over bullet speed times 1.4. For example, a length of 14 at
			// speed 10 gives 14 / 10 * 1.4 = 1.96 seconds before the next shot.
			m_CountDown.Intervale =  TopBoxPos.Ins.Length[m_NextRightIndex]/speed*1.4f;       //射击时间间隔
			
			m_CountDown.FlushLastTime();
			m_NextRightIndex_Flush();	//找到下一个正确的索引                                            
		}
	}

	void m_NextRightIndex_Flush ()
	{
		// When MapData answers -1, the last valid index is reused. After any valid index has been
		// seen, Update keeps firing a real lane instead of indexing with -1.
		m_NextRightIndex = MapData.Ins.CheckCurntRightIndex_AndMoveToNextPoint();		if(m_NextRightIndex == -1){ 		m_NextRightIndex = m_LastRightIndex;		}		 else  {			m_LastRightIndex = m_NextRightIndex;		}
	}
}
