/*
 * Drives a trail shader on the hammer mesh. Each frame it writes three positions: a top, an end
 * one trail length below the top, and an alpha position half a unit above the end. SET_TopPos
 * moves the head. After SHIFT_EndState, the end offset grows by 3 units per second and pulls the
 * tail up toward the head. Start sets the top to -10, so the trail sits there until SET_TopPos is
 * called.
 */
using UnityEngine;

public class HammerTrail : MonoBehaviour {

		#region ~~~~~~~~~~~ Field ~~~~~~~~~~~~ 

		const float END_OFFSET_V = 3f;
		bool s_IsInEndState = false;
		float m_TopPos , m_TrailLength , m_AlphaLength , m_EndOffset;
		#endregion

		#region ~~~~~~~~~~~~~~~ Component Set ~~~~~~~~~~~~~~
		
		Transform _m_Transform = null;
		BoxCollider _m_BoxCollider = null;
		Rigidbody _m_Rigidbody = null;
		MeshRenderer _m_MeshRenderer = null;
		ParticleSystem _m_ParticleSystem = null;
		ParticleSystemRenderer _m_ParticleSystemRenderer = null;
		RectTransform _m_RectTransform = null;
		UnityEngine.UI.Image _m_Image = null;
		UnityEngine.UI.Text _m_Text = null;
		UnityEngine.UI.Button _m_Button = null;

		Transform m_Transform { get { return _m_Transform ?? (	_m_Transform = transform	); 		} 		}
		BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (	_m_BoxCollider = GetComponent<BoxCollider>()	); 		} 		}
		Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (	_m_Rigidbody = GetComponent<Rigidbody>()	); 		} 		}
		MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (	_m_MeshRenderer = GetComponent<MeshRenderer>()	); 		} 		}
		ParticleSystem m_ParticleSystem { get { return _m_ParticleSystem ?? (	_m_ParticleSystem = GetComponent<ParticleSystem>()	); 		} 		}
		ParticleSystemRenderer m_ParticleSystemRenderer { get { return _m_ParticleSystemRenderer ?? (	_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()	); 		} 		}
		RectTransform m_RectTransform { get { return _m_RectTransform ?? (	_m_RectTransform = GetComponent<RectTransform>()	); 		} 		}
		UnityEngine.UI.Image m_Image { get { return _m_Image ?? (	_m_Image = GetComponent<UnityEngine.UI.Image>()	); 		} 		}
		UnityEngine.UI.Text m_Text { get { return _m_Text ?? (	_m_Text = GetComponent<UnityEngine.UI.Text>()	); 		} 		}
		UnityEngine.UI.Button m_Button { get { return _m_Button ?? (	_m_Button = GetComponent<UnityEngine.UI.Button>()	); 		} 		}

		#endregion

		void Start () {
			GetComponent<MeshFilter>().mesh = Bullet.HammerMesh;
			m_TopPos = -10f;
			m_TrailLength = 1;
			m_AlphaLength = 0.5f;
			m_EndOffset = 0f;
		}

		void Update () {

			if(s_IsInEndState){
				// Example with top 5 and length 1: the end starts at 5 + 0 - 1 = 4. One second
				// into the end state the offset is 3, so the end is at 7 and the alpha position at
				// 7.5.
				m_EndOffset += Time.deltaTime * END_OFFSET_V;
			}
			// Reading .material gives this renderer its own material instance, so each hammer
			// trail's values stay separate from the others.
			m_MeshRenderer.material.SetFloat("_TopPos" , m_TopPos);
			m_MeshRenderer.material.SetFloat("_EndPos" , m_TopPos + m_EndOffset - m_TrailLength);
			m_MeshRenderer.material.SetFloat("_AlphaPos" , m_TopPos + m_EndOffset - m_TrailLength + m_AlphaLength);
		}
 

		public void SHIFT_EndState () {
		 s_IsInEndState = true; 
		}
		public void SET_TopPos (float value) {
			m_TopPos = value;
		}
	}
