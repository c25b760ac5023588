/*
 * Computes the bottom scroll speed once per frame and passes it to LineSpwan.Ins.SetBottomSpeed.
 * Other code reaches it through the static Ins, and Stop, Pause, Reborn, the knock-backs, timed
 * stops and boom ratios only set flags or values that Update reads. Update chooses the speed in
 * priority order: stop, then the reborn ramp, pause, timed stop and finally normal acceleration.
 * An active global knock-back then overrides that result.
 */
using UnityEngine;
using NortaLix;

public class BottomSpeedManager : MonoBehaviour {
	
	public static BottomSpeedManager Ins = null;

	Transform _m_Trans;

	float m_GlobalKnockRatio;

	[SerializeField] float m_MinSpeed;
	[SerializeField] float m_MaxSpeed;
	[SerializeField] float m_NewModeMinSpeed;
	[SerializeField] float m_NewModeMaxSpeed;
	[SerializeField] float m_GrowTime;
	[SerializeField] float m_SlowGrowTime;
	[SerializeField] float m_ScrollSpeed;
	[SerializeField] float m_UpsideSpeed = -6f;

	bool s_IsRebornHelp;
	bool s_IsPause;
	bool s_BeStop;

	bool s_IsReborn;
	float m_RebornSpeed;


	float m_RebornTargetSpeed = 2f;
	float m_RebornAcc = 8f;

	float m_CurntRunningSpeed;



	bool s_IsStop;

	float m_BelowSpeed;
	float m_HugeBoomRatio = 1f;

	public void GlobalKnockBack(float ratio){
		m_GlobalKnockRatio = ratio;
	}
	void Awake(){
		Ins = this;
	}

	/// <summary>
	/// Reversing target is the negated normal speed; Update uses 60% of it, so with a normal speed
	/// of 5 a knock ratio of 1 gives -3.
	/// </summary>
	float m_MaxGloablKnockBack{ get {return m_CurntNormalSpeed * -1;}}//倒车时最大速度制动

	/// <summary>
	/// Per-second change of the global knock ratio: -2.5 up to 30 s of game time, easing to -3 by
	/// 75 s.
	/// </summary>
	float m_RatioAcc{ get { return Mathf.Lerp (-2.5f, -3f, Mathf.Clamp01 ((GameProcess.Ins.GameTime - 30f) / 45f));} }
	public void Stop(){
		s_IsStop = true;
	}

	public void Pause(){
		LineSpwan.Ins.SetBottomSpeed (0f);
		s_IsPause = true;
	}
	public void Continue(){
		s_IsPause = false;
	}
	public void Reset(){
	}

	public void Reborn(){
		s_IsReborn = true;
	}
	public void RebornOver(){
		s_IsReborn = false;
	}

	float m_Acc{ get { return Mathf.Lerp (7, 11, Mathf.Clamp01 ((GameProcess.Ins.GameTime - 20) / 80f)); } }

	/// <summary>
	/// Cruising speed is 0 before the clock starts; mode 3 reaches its maximum in 20 s, and other
	/// modes take the slow or normal grow time, so 10 s into a 20 s grow time gives the midpoint.
	/// </summary>
	float m_CurntNormalSpeed{
		get{ 
			if (GameProcess.Ins.GameTime <= 0f) {
				return 0f;
			}
			if (GameProcess.GameMode == 3) {
				return Mathf.Lerp (m_NewModeMinSpeed, m_NewModeMaxSpeed, Mathf.Min (GameProcess.Ins.GameTime / 20f, 1f));
			}
			return Mathf.Lerp (m_MinSpeed, m_MaxSpeed, Mathf.Min (Mathf.Max(GameProcess.Ins.GameTime,0f) / (GameProcess.Ins.m_slowSpeed?m_SlowGrowTime:m_GrowTime), 1f));

		} 
	}

	/// <summary>
	/// Sets the below speed to 0.5 per level, so level 3 gives 1.5.
	/// </summary>
	public void KnockBack(int level){KnockBack (level * 0.5f);}
	public void KnockBack(float speed){
		m_BelowSpeed = speed;
	}
	public void KnockBackLength(float length){
		LineSpwan.Ins.AddBottomPosOffset (length);
		m_BelowSpeed = 0f;
	}
	/// <summary>
	/// Ignored while the top box is beyond the wall; otherwise shifts the bottom by 0.01 per level.
	/// </summary>
	public void KnockBackLength(int level){
		if (TopBoxPos.PosiztionZ > TopWall.Position.z) {
			return;
		}
		KnockBackLength (level * 0.01f);
	}
	//改变连锁爆炸的速度
	public void SetBelowSpeed(float value){
		m_BelowSpeed = value;
	}

	//Bullet连锁爆炸
	public void StopLittleTime(float timeLength){
		s_BeStop = true;
		// Cancelling the pending StopEnd makes the stop end timeLength after the most recent call.
		if (IsInvoking ()) {
			CancelInvoke ("StopEnd");
		}
		Invoke("StopEnd",timeLength);
	}

	void StopEnd(){
		s_BeStop = false;
	}

	public void HugeBoom(float ratio){
		m_HugeBoomRatio = ratio;
		s_IsRebornHelp = false;
	}

	public void RebornHelp(float ratio){
		m_HugeBoomRatio = ratio;
		s_IsRebornHelp = true;
	}
	void Update(){
		if (s_IsStop) {
			LineSpwan.Ins.SetBottomSpeed(0);
			return;
		}
		// The boom ratio recovers toward 1 at 0.05 per second after RebornHelp; otherwise it rises
		// 1.5 per second before 45 s, increasing to 3 per second after 90 s, so 0.4 recovers in
		// 0.4 s early on.
		if (m_HugeBoomRatio <1 ) {
			if (s_IsRebornHelp) {
				m_HugeBoomRatio += 0.05f * Time.deltaTime;
			} else {
				m_HugeBoomRatio += 1.5f * (1+Mathf.Clamp01((GameProcess.Ins.GameTime - 45f) / 45f)) * Time.deltaTime;
			}
			if (m_HugeBoomRatio > 1) {
				m_HugeBoomRatio = 1;
				s_IsRebornHelp = false;
			}
		}
		float speed = 0;
		if(s_IsReborn){
			float target;
			// While reborn, the speed ramps at 8 per second toward 2 until the top box is within
			// 0.3 of the wall and then toward 0; it snaps to the target rather than overshooting
			// it.
			if(TopBoxPos.PosiztionZ < TopWall.Position.z - 0.3f){
				target = m_RebornTargetSpeed;
			}else{
				target = 0;
			}
			float speedOffset = VectorTool.Normal(target - m_RebornSpeed) * m_RebornAcc * Time.deltaTime;
			if(VectorTool.Length(speedOffset) > VectorTool.Length(target - m_RebornSpeed)){
				m_RebornSpeed = target;
			}else{
				m_RebornSpeed += speedOffset;
			}
			speed = m_RebornSpeed;
		}else{
			// Returning here leaves LineSpwan at the 0 that Pause already set.
			if(s_IsPause){
				return;
			}
			if(s_BeStop){
				speed = 0;
				m_BelowSpeed = 0;
			}else{
				// Without a top-ray hit, the running speed falls at 6 per second down to
				// m_ScrollSpeed; with a hit it rises at 6 per second up to the normal speed scaled
				// by the boom ratio.
				if(!TopPosRayCheck.Ins.IsCollide){
					m_CurntRunningSpeed += -6f * Time.deltaTime;
					if(m_CurntRunningSpeed < m_ScrollSpeed){
						m_CurntRunningSpeed = m_ScrollSpeed;
					}
				}else{
					m_CurntRunningSpeed += 6 * Time.deltaTime;
					if(m_CurntRunningSpeed > m_CurntNormalSpeed * m_HugeBoomRatio){
						m_CurntRunningSpeed = m_CurntNormalSpeed * m_HugeBoomRatio;
					}
				}
				float offset = VectorTool.Normal(m_CurntRunningSpeed - m_BelowSpeed) * m_Acc * Time.deltaTime;
				offset = Mathf.Min(VectorTool.Length(offset) , VectorTool.Length(m_CurntRunningSpeed - m_BelowSpeed)) * VectorTool.Normal(offset);
				m_BelowSpeed += offset;
				if(TopBoxPos.PosiztionZ > TopWall.Position.z){
					speed = m_UpsideSpeed;
				}else{
					speed = m_BelowSpeed;
				}

			}

		}
		// A ratio of -100 marks the knock-back as off. Mathf.Lerp clamps its input to 0..1, so
		// once the ratio decays below 0 this yields the normal speed, or m_ScrollSpeed in Teach,
		// until the top box falls below the wall.
		if (m_GlobalKnockRatio > -100f) {
			if (Application.loadedLevelName == "Teach") {
				speed = Mathf.Lerp (m_ScrollSpeed, 0.8f, m_GlobalKnockRatio);
			} else {
				speed = Mathf.Lerp (m_CurntNormalSpeed, m_MaxGloablKnockBack * 0.6f, m_GlobalKnockRatio);
			}
		}
		m_GlobalKnockRatio += m_RatioAcc * Time.deltaTime;
		if (TopBoxPos.PosiztionZ < TopWall.Position.z) {
			m_GlobalKnockRatio = -100;
		}
		LineSpwan.Ins.SetBottomSpeed (speed);

	}

	private Transform m_Trans{ get{ return _m_Trans ?? (_m_Trans = transform); } }
}
