/*
 * Sequences background music as a state machine driven by elapsed play time: the first start clip
 * (state 1), the first loop (2), a silent two-second gap (3), the second start clip (4) and the
 * second loop (5), with 0 meaning stopped. Play begins the sequence and Update advances it while
 * not death-paused. Pause and DeathPause halt the current source, Continue and RebornContinue
 * resume it, and Stop rewinds everything. Every public call except Stop does nothing while
 * Archive.Voice is off.
 */
using UnityEngine;
using NortaLix;

public class BGMManager : MonoBehaviour {
	public static BGMManager Ins = null;

	Transform _m_Transform;
	BoxCollider _m_BoxCollider;
	Rigidbody _m_Rigidbody;
	MeshRenderer _m_MeshRenderer;

	bool s_StartPlay;
	bool s_IsDeathPause;
	float s_PalyingTime;
	AudioSource m_CurntPlaying;

	int s_MainState;

	[SerializeField] AudioSource m_BGMStart;
	[SerializeField] AudioSource m_BGMLoop;

	[SerializeField] AudioSource m_BGMStart2;
	[SerializeField] AudioSource m_BGMLoop2;

	[SerializeField] AudioSource m_BGM2Start;
	[SerializeField] AudioSource m_BGM2Loop;

	void Awake(){
		Ins = this;
	}

	void OnEnable(){
		Ins = this;
	}

	/// <summary>
	/// Plays whatever Start put in m_CurntPlaying, so it must be called after Start has run.
	/// </summary>
	public void Play(){
		if (!Archive.Voice) {
			return;
		}
		m_CurntPlaying.Play ();
		s_StartPlay = true;
		s_MainState = 1;
	}

	public void Pause(){
		if (!Archive.Voice) {
			return;
		}
		if (!s_StartPlay) {
			return;
		}
		if (m_CurntPlaying != null) {
			m_CurntPlaying.Pause ();
		}
	}

	public void Continue(){
		if (!Archive.Voice) {
			return;
		}
		if (!s_StartPlay) {
			return;
		}
		if (s_IsDeathPause) {
			return;
		}
		// A null source means the silent gap; resuming skips the rest of the gap by setting the
		// clock to its end and starting the second start clip at once.
		if (m_CurntPlaying == null) {
			s_PalyingTime = m_BGMStart.clip.length + m_BGMLoop.clip.length + 2f;
			m_BGM2Start.Play ();
			m_CurntPlaying = m_BGM2Start;
			s_MainState = 4;
		} else {
			m_CurntPlaying.Play ();
		}
	}

	public void DeathPause(){
		if (!Archive.Voice) {
			return;
		}
		s_IsDeathPause = true;
		if (m_CurntPlaying != null) {
			m_CurntPlaying.Pause ();
		}
	}
	public void RebornContinue(){
		if (!Archive.Voice) {
			return;
		}
		s_IsDeathPause = false;
		if (m_CurntPlaying == null) {
			s_PalyingTime = m_BGMStart.clip.length + m_BGMLoop.clip.length + 2f;
			m_BGM2Start.Play ();
			m_CurntPlaying = m_BGM2Start;
			s_MainState = 4;
		} else {
			m_CurntPlaying.Play ();
		}
	}
	public void Stop(){
		s_StartPlay = false;
		s_IsDeathPause = false;
		// Pointing back at m_BGMStart makes the next Play start again from the first clip.
		m_CurntPlaying = m_BGMStart;
		s_PalyingTime = 0f;
		m_BGMStart.Stop ();
		m_BGMLoop.Stop ();
		m_BGM2Start.Stop ();
		m_BGM2Loop.Stop ();
		s_MainState = 0;
	}
	// Use this for initialization
	void Start () {
		// In mode 3 the alternate first pair replaces the normal one before it becomes the current
		// source, so all later timing reads the swapped clip lengths.
		if (GameProcess.GameMode == 3) {
			m_BGMStart = m_BGMStart2;
			m_BGMLoop = m_BGMLoop2;

		}
		m_CurntPlaying = m_BGMStart;
	}

	// Update is called once per frame
	void Update () {
		if (s_StartPlay && !s_IsDeathPause) {
			// With a 10 s start clip and a 30 s loop, the loop begins after 10 s, the gap starts
			// at 40 s, and the second start clip begins at 42 s, followed by its loop once that
			// clip's length has also passed.
			s_PalyingTime += Time.deltaTime;

			if ((s_MainState == 1) && (s_PalyingTime > m_BGMStart.clip.length) && (!m_BGMLoop.isPlaying)) {
				m_BGMLoop.Play ();
				m_CurntPlaying = m_BGMLoop;
				s_MainState = 2;
			} else if ((s_MainState == 2) && (s_PalyingTime > m_BGMStart.clip.length + m_BGMLoop.clip.length) && (!m_BGMLoop.isPlaying)) {
				m_CurntPlaying = null;
				s_MainState = 3;
			} else if ((s_MainState == 3) && (s_PalyingTime > m_BGMStart.clip.length + m_BGMLoop.clip.length + 2f) && (!m_BGM2Start.isPlaying)) {
				m_BGM2Start.Play ();
				m_CurntPlaying = m_BGM2Start;
				s_MainState = 4;
			} else if ((s_MainState == 4) && (s_PalyingTime > m_BGMStart.clip.length + m_BGMLoop.clip.length + 2 + m_BGM2Start.clip.length) && (!m_BGM2Loop.isPlaying)) {
				m_BGM2Loop.Play ();
				m_CurntPlaying = m_BGM2Loop;
				s_MainState = 5;
			}
		}
	}
	private Transform m_Transform{ get{ return _m_Transform ?? (_m_Transform = transform); }}

	private BoxCollider m_BoxCollider{ get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }}
	private Rigidbody m_Rigidbody{ get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }}
	private MeshRenderer m_MeshRenderer{ get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }}
}
