/*
 * Controls how the ground looks. It copies the red line's mesh onto its own MeshFilter. Whenever
 * GameProcess reports a new bullet style, it swaps between showing its own MeshRenderer and a
 * separate matrix object. Hide and Show switch the ground renderer and the red line renderer
 * together and leave the matrix object alone. Ins is set in Awake and cleared in OnDestroy, so
 * other scripts see null once the ground is gone.
 */
using UnityEngine;
using NortaLix;

public class GroundManager : MonoBehaviour {
	#region ~~~~~~~~~~~ reference ~~~~~~~~~~~~~~

	public static GroundManager Ins = null;
	void Awake () {
		Ins = this;
	}
	void OnDestroy () {
		Ins = null;
	}
	
	#endregion

	#region ~~~~~~~~~~~~~~~ Inspector ~~~~~~~~~~~~~~

	[SerializeField] GameObject m_MartrixMesh = null;
	[SerializeField] MeshRenderer m_RedLineMeshRender = null;
	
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
		// Reading .mesh instead of .sharedMesh makes Unity hand back a per-filter instance for the
		// red line, and the ground then renders that same instance.
		GetComponent<MeshFilter>().mesh = m_RedLineMeshRender.GetComponent<MeshFilter>().mesh;
		// The handler is subscribed and then called once with the current index, so the starting
		// look matches the active style without waiting for a change event.
		GameProcess.Ins.OnStyleChanged += OnStyleChanged;
		OnStyleChanged(GameProcess.Ins.BulletIndex);
	}
	void OnStyleChanged (int curnt) {
		if(curnt == 7) //矩阵弹药
		{
			// Every index other than 7, negative ones included, falls to the else branch and shows
			// the plain ground renderer.
			m_MeshRenderer.enabled = false;
			m_MartrixMesh.SetActive(true);
		}else{
			m_MeshRenderer.enabled = true;
			m_MartrixMesh.SetActive(false);
		}
	}

	/// <summary>
	/// Neither Hide nor Show checks the current style, so Show enables the ground renderer whatever
	/// OnStyleChanged last chose.
	/// </summary>
	public void Hide(){
		m_MeshRenderer.enabled = false;
		m_RedLineMeshRender.enabled = false;
	}

	public void Show(){
		m_MeshRenderer.enabled = true;
		m_RedLineMeshRender.enabled = true;
	}
}
