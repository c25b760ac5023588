/*
 * Keeps four lane alpha values for the highlight lines. A lane flagged as input this frame jumps
 * to m_HighLightAlpha, and every other lane fades down toward m_NormalAlpha. Update then pushes
 * all four values to AlphaSet. Input flags last only one frame, because Update replaces the array
 * after reading it.
 */
using UnityEngine;

public class HighLightLineBridge : MonoBehaviour {
	
	#region ~~~~~~~~~~~ reference ~~~~~~~~~~~~~~

	public static HighLightLineBridge Ins = null;
	void Awake () {
		Ins = this;
	}
	#endregion

	#region ~~~~~~~~~~~ Inspector Field ~~~~~~~~~~~~ 
	[SerializeField] AlphaSet m_AlphaSet = null;
	[SerializeField] float  m_NormalAlpha = .2f	, m_HighLightAlpha = 1, m_AlphaAcc = 5;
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

	#region ~~~~~~~~~~~ Methods ~~~~~~~~~~~~ 

	bool[] s_InputState = new bool[4] ;
	public void InputState (bool[] inputState) {
		// Keeps a reference to the caller's array rather than a copy. It must hold at least four
		// entries, since Update reads indexes 0 to 3.
		s_InputState = inputState;
	}

	public void OneInput (int index) {
		s_InputState[index] = true;
	}

	float[] m_CurntAlpha = new float[4];
	public float[] CurntAlpha {
		get { return m_CurntAlpha; }
	}

	void Update () {
		for (int i = 0; i < m_CurntAlpha.Length; i++) {
			if(s_InputState[i]){
				m_CurntAlpha[i] = m_HighLightAlpha;
			}else{
				// With the defaults the fade rate is 5 * 0.1 = 0.5 per second, so a lane falls
				// from 1 to 0.2 in 1.6 seconds.
				m_CurntAlpha[i] =  Mathf.Max( m_CurntAlpha[i] - m_AlphaAcc * Time.deltaTime * .1f , m_NormalAlpha);
			}
		}
		
		s_InputState = new bool[4];
		m_AlphaSet.SetAlpha(m_CurntAlpha);
	}

	#endregion
	
	void Start () {
		for (int i = 0; i < m_CurntAlpha.Length; i++) {
			m_CurntAlpha[i]=m_NormalAlpha;
		}
	}
}
