/*
 * Turns touches into per-lane fire commands for four screen columns. Update honours TouchLock,
 * lets a four-finger touch across the top fifth start GamerRobot and any fresh touch stop it, then
 * fires queued slide bursts. FingerSlideUpdate runs before the lane states are rebuilt, so it
 * compares against last frame's presses. A vertical slide in a held lane queues a burst and sets
 * s_IsLock, which blocks single-finger input. Each lane whose press begins this frame fires once
 * through GunRoot.
 */
using UnityEngine;
using NortaLix;

public class PhoneScreenInput : MonoBehaviour {
	public static PhoneScreenInput Ins = null;

	/// <summary>
	/// These arrays are indexed 0 to 3 from left to right. m_TouchStateArray holds the pressed
	/// state from the previous frame.
	/// </summary>
	private bool[] m_TouchStateArray = new bool[4];
	private Vector2[] m_TouchStartPos = new Vector2[4];
	private int[] m_LastSliderLevel = new int[4];
	private int[] m_SliderCount = new int[4];
	/// <summary>
	/// Each lane has its own 0.03 countdown, so bursts in different lanes fire independently.
	/// </summary>
	private Countdown[] m_CountDown = new Countdown[]{new Countdown(0.03f),new Countdown(0.03f),new Countdown(0.03f),new Countdown(0.03f)};
	private int[] m_SliderFireCount = new int[4];
	[SerializeField]
	private int m_SliderMaxCount = 1;
	public bool TouchLock;

	private bool s_IsLock;
	private int s_LastTouchCount;

	[SerializeField]
	RectTransform m_IntervalBottom;
	[SerializeField]
	RectTransform m_IntervalTop;

	#region AwakeAndUpdate
	void Awake () {
		Ins = this;
	}
	void Update () {
		if(TouchLock){
			// Input is ignored until no finger remains, and the frame returns either way.
			if(Input.touchCount==0){
				TouchLock=false;
			}
			return;
		}
		if (GameProcess.Ins.IsGameReady) {
			if (Input.touchCount == 4) {
				bool allAtTop = true;
				foreach (Touch t in Input.touches) {
					if (t.position.y < Screen.height * .8f) {
						allAtTop = false;
					}
				}
				if (allAtTop) {
					GamerRobot.Ins.StartWork ();
				}
			}
		}

		if (GamerRobot.Ins.IsWorking) {
			if (Input.touchCount > 0) {
				// Stops only on a change from zero touches to some, because s_LastTouchCount still
				// holds the previous frame's count.
				if (s_LastTouchCount == 0) {
					GamerRobot.Ins.StopWork ();
				}
			}
		}

		s_LastTouchCount = Input.touchCount;
		SliderFireLauncher ();

		// While locked, a lone touch returns early, so the sliding finger neither taps nor slides
		// again. Any other touch count, including 0, clears the lock.
		if (s_IsLock) {
			if(Input.touches.Length == 1){
				return;
			}
			s_IsLock = false;
		}
		// Must run before m_TouchStateArray is overwritten below, because it detects new presses
		// from last frame's state.
		FingerSlideUpdate ();

		bool[] curntTouchState = new bool[4];
		foreach (Touch t in Input.touches) {
			// Touches in the top fifth, where the robot gesture is read, never count as lane taps.
			// Outside gaming, the bottom strip of about 9% is ignored too.
			if (t.position.y < Screen.height * .8f) {
				if (GameProcess.Ins.IsGamming) {
					// ok
				}
				else{
					if (t.position.y <= Screen.height * .09242958f) {
						continue;
					}
				}
			} else {
				continue;
			}
			// The leftmost lane runs to the screen's left edge, and the last lane takes everything
			// right of the third boundary.
			if (t.position.x < GetAreaRatio (0) * Screen.width) {
				curntTouchState [0] = true;
			} else if (t.position.x < GetAreaRatio (1) * Screen.width) {
				curntTouchState [1] = true;
			} else if (t.position.x < GetAreaRatio (2) * Screen.width) {
				curntTouchState [2] = true;
			} else {
				curntTouchState [3] = true;
			}
		}

		for (int i = 0; i < 4; i++) {
			// Only a rising edge fires. Holding a lane does not repeat, and a release just stores
			// false.
			if (m_TouchStateArray [i] != curntTouchState [i]) {
				m_TouchStateArray [i] = curntTouchState [i];
				if (m_TouchStateArray [i]) {
					GunRoot.Ins.GunFire (i);
					continue;
				}
				else{
					continue;
				}
			}
		}
		
	}

	void FingerSlideUpdate(){
	
		// Slide step length, measured between two UI anchors.
		float interval = (m_IntervalTop.anchoredPosition - m_IntervalBottom.anchoredPosition).magnitude;
		foreach (Touch t in Input.touches) {
			if (t.position.y > Screen.height * .8f) {
				continue;
			} else {
				// ok
			}
			// left
			if (t.position.x < GetAreaRatio (0) * Screen.width) {
				// start
				if (!m_TouchStateArray[0]) {
					// The lane was not pressed last frame, so this touch starts a press: its
					// position becomes the slide origin and both counters restart.
					m_TouchStartPos[0] = t.position;
					m_LastSliderLevel[0] = 0;
					m_SliderCount[0] = 0;
					continue;
				}
				// slide
				else {
					if(m_SliderCount[0]==m_SliderMaxCount){
						continue;
					}
					// For example, with an interval of 40, moving 100 up or down gives level 2.
					// Since the level starts at 0, the first trigger comes once |dy| reaches the
					// interval.
					int levelIndex = (int)(Mathf.Abs(t.position.y-m_TouchStartPos[0].y)/interval);
					if(levelIndex != m_LastSliderLevel[0]){
						// Burst size is MapData.Ins.GetEmptyCount(lane) minus
						// Bullet.BulletCount[lane]. A zero or negative value fires nothing.
						m_SliderFireCount[0] = MapData.Ins.GetEmptyCount(0)-Bullet.BulletCount[0];
						m_LastSliderLevel[0] = levelIndex;
						m_SliderCount[0]++;
						s_IsLock = true;
						continue;
					}
				}
			}
			// left mid
			else if (t.position.x < GetAreaRatio (1) * Screen.width) {
				// Lanes 1 to 3 repeat lane 0's logic with their own indices.
				if (!m_TouchStateArray[1]) {
					m_TouchStartPos[1] = t.position;
					m_LastSliderLevel[1] = 0;
					m_SliderCount[1] = 0;
					continue;
				}
				else {
					if(m_SliderCount[1]==m_SliderMaxCount){
						continue;
					}
					int levelIndex = (int)(Mathf.Abs(t.position.y-m_TouchStartPos[1].y)/interval);
					if(levelIndex != m_LastSliderLevel[1]){
						m_SliderFireCount[1] = MapData.Ins.GetEmptyCount(1)-Bullet.BulletCount[1];
						m_LastSliderLevel[1] = levelIndex;
						m_SliderCount[1]++;
						s_IsLock = true;
						continue;
					}
				}
			}
			// mid right
			else if (t.position.x < GetAreaRatio (2) * Screen.width) {
				if (!m_TouchStateArray[2]) {
					m_TouchStartPos[2] = t.position;
					m_LastSliderLevel[2] = 0;
					m_SliderCount[2] = 0;
					continue;
				}
				else {    
					if(m_SliderCount[2]==m_SliderMaxCount){
						continue;
					}            
					int levelIndex = (int)(Mathf.Abs(t.position.y-m_TouchStartPos[2].y)/interval);
					if(levelIndex != m_LastSliderLevel[2]){
						m_SliderFireCount[2] = MapData.Ins.GetEmptyCount(2)-Bullet.BulletCount[2];
						m_LastSliderLevel[2] = levelIndex;
						m_SliderCount[2]++;
						s_IsLock = true;
						continue;
					}
				}
			}
			// right
			else {
				if (!m_TouchStateArray[3]) {
					m_TouchStartPos[3] = t.position;
					m_LastSliderLevel[3] = 0;
					m_SliderCount[3] = 0;
					continue;
				}
				else {        
					if(m_SliderCount[3]==m_SliderMaxCount){
						continue;
					}        
					int levelIndex = (int)(Mathf.Abs(t.position.y-m_TouchStartPos[3].y)/interval);
					if(levelIndex != m_LastSliderLevel[3]){
						m_SliderFireCount[3] = MapData.Ins.GetEmptyCount(3)-Bullet.BulletCount[3];
						m_LastSliderLevel[3] = levelIndex;
						m_SliderCount[3]++;
						s_IsLock = true;
						continue;
					}
				}
			}
		}
	}

	void SliderFireLauncher(){
		for(int i = 0 ; i < m_SliderFireCount.Length ; i++){
			if(m_SliderFireCount[i] > 0){
				// Fires one shot per lane each time that lane's countdown reports it is over, then
				// decrements the queued count.
				if(m_CountDown[i].IfCountdownOverThenFlush){
					GunRoot.Ins.GunFire(i);
					m_SliderFireCount[i]--;
				}
			}
		}
	}
	#endregion

	#region Struct
	#endregion

	#region MyUnityCode
	private Transform _m_Transform;
	private Transform m_Transform{
		get{
			return (_m_Transform==null)?(_m_Transform=transform):_m_Transform;
		}
	}
	private BoxCollider _m_BoxCollider;
	private BoxCollider m_BoxCollider{
		get{
			return (_m_BoxCollider==null)?(_m_BoxCollider=GetComponent<BoxCollider>()):_m_BoxCollider;
		}
	}
	private Rigidbody _m_Rigidbody;
	private Rigidbody m_Rigidbody{
		get{
			return (_m_Rigidbody==null)?(_m_Rigidbody=GetComponent<Rigidbody>()):_m_Rigidbody;
		}
	}
	private MeshRenderer _m_MeshRenderer;
	private MeshRenderer m_MeshRenderer{
		get{
			return (_m_MeshRenderer==null)?(_m_MeshRenderer=GetComponent<MeshRenderer>()):_m_MeshRenderer;
		}
	}
	#endregion

	static float GetAreaRatio(float index){
		// Boundaries assume a 640 wide centred play area on a 640 by 1136 reference. On 1280 by
		// 1136, screenRatio is 2, so boundary 0 is ((2-1)/2 + 0.25)/2 = 0.375 of the width, or 480
		// px, with lanes 160 px wide. On the reference aspect the results are 0.25, 0.5 and 0.75.
		float screenRatio = Screen.height / 1136f;
		screenRatio = Screen.width / (screenRatio * 640f);
		return ((screenRatio - 1f) / 2f + (index + 1) * 0.25f) / screenRatio;
	}

	/// <summary>
	/// Uses the same lane mapping as the tap and slide code.
	/// </summary>
	public static int GetAreaIndex(float posx){
		if (posx < GetAreaRatio (0) * Screen.width) {
			return 0;
		} else if (posx < GetAreaRatio (1) * Screen.width) {
			return 1;
		} else if (posx < GetAreaRatio (2) * Screen.width) {
			return 2;
		} else {
			return 3;
		}
	}
}
