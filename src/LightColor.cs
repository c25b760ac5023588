/*
 * Flashes a light toward m_PowerColor when PowerRelease is called, then fades it back to the color
 * it had at Start over 1 / m_Acc seconds, which is 0.2 seconds at the default of 5.
 */
using UnityEngine;

public class LightColor : MonoBehaviour {
	
	#region ~~~~~~~~~~~ reference ~~~~~~~~~~~~~~

	public static LightColor Ins = null;
	void Awake () {
		Ins = this;
	}
	#endregion

	#region ~~~~~~~~~~~ Inspector Field ~~~~~~~~~~~~ 
	
	[SerializeField] Light m_Light = null;
	Color m_NormalColor ;
	[SerializeField] Color m_PowerColor;
	float m_Ratio = 0f;
	[SerializeField] float m_Acc = 5 ;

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

	void Start () {
		m_NormalColor = m_Light.color ;
	}

	public void PowerRelease () {
		m_Ratio = 1; 
	}

	void Update () {
		if(m_Ratio > 0)
			m_Ratio -= m_Acc * Time.deltaTime;
		// The color is written every frame, so a color set on this light by any other script is
		// overwritten on the next Update.
		m_Light.color = Color.Lerp( m_NormalColor , m_PowerColor , m_Ratio);
	}
}
