/*
 * Shows one bullet's icon in gray until the archive marks that bullet as owned. It then plays a
 * one-time sweep on a copy of the fire material by driving its _FirePosY from the image's bottom
 * edge to its top edge. m_Index picks the entry in Archive.BulletThatIHave. s_IsUseNormalscaleMat
 * records that the switch away from gray has happened, so it runs only once. Icons already owned
 * at Start keep whatever material the Image had and never get the gray or fire material.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class GrayscaleSet : MonoBehaviour {
 
	#region ~~~~~~~~~~~~~~~ Inspector ~~~~~~~~~~~~~~
	[SerializeField] int m_Index = -1;
	
	float m_RatioTarget = 0f;
	float m_Ratio = 0f;
	[SerializeField] Material m_FireMat = null , m_GrayMat = null;
	bool s_IsUseNormalscaleMat=false;
	
	/// <summary>
	/// Both edges scale with the RectTransform's y scale around an offset of 61. At scale 1 the top
	/// is 112 + 61 = 173 and the bottom is -102 + 61 = -41.
	/// </summary>
	float m_Top {  get { return 112f * m_RectTransform.localScale.y + 61f;  } 	}
	float m_Bottom {  get { return -102f * m_RectTransform.localScale.y + 61f;  } 	}
	void Start () {
		if(Archive.BulletThatIHave[m_Index]){
			m_Ratio = 1;	m_RatioTarget = 1;
			s_IsUseNormalscaleMat = true;
		}else{
			m_Image.material = m_GrayMat;
			m_Ratio = 0;	m_RatioTarget = 0;
			s_IsUseNormalscaleMat = false;
		}
	}

	void Update () {
		if(Archive.BulletThatIHave[m_Index] && !s_IsUseNormalscaleMat){
			m_RatioTarget = 1;
			s_IsUseNormalscaleMat = true;
			// The fire material is copied so that setting _FirePosY does not change the shared
			// asset; the copy is destroyed when the sweep finishes.
			m_Image.material = new Material(m_FireMat);
		}
		if(Archive.BulletThatIHave[m_Index] && m_Ratio != m_RatioTarget)
		{
			// The ratio rises by deltaTime each frame, so a sweep from 0 to 1 lasts about one
			// second. The last step snaps to the target instead of overshooting it.
			float speed = Time.deltaTime;
			if(speed >= VectorTool.Length(m_RatioTarget - m_Ratio))
			{
				m_Ratio = m_RatioTarget;
				// Once the sweep ends, the copy is released, the image goes back to the default UI
				// material and Update stops touching it.
				Destroy(m_Image.material);
				m_Image.material = Graphic.defaultGraphicMaterial;
			}else{
				m_Ratio += speed;
				m_Image.material.SetFloat("_FirePosY" , Mathf.Lerp(m_Bottom , m_Top , m_Ratio));
			}
		}
	}

	[ContextMenu("test")]
	void Test () {
		// Sets the ratio to -2 from the context menu, so Update sweeps again for about three
		// seconds. Mathf.Lerp clamps its t, so _FirePosY holds at the bottom edge until the ratio
		// passes 0.
		m_Ratio = -2f;
	}

	#endregion

	#region ~~~~~~~~~~~~~~~ Component Set ~~~~~~~~~~~~~~
	  
	Transform _m_Transform = null;
	BoxCollider _m_BoxCollider = null;
	Rigidbody _m_Rigidbody = null;
	MeshRenderer _m_MeshRenderer = null;
	ParticleSystem _m_ParticleSystem = null;
	ParticleSystemRenderer _m_ParticleSystemRenderer = null;
	RectTransform _m_RectTransform = null;
	Image _m_Image = null;
	Text _m_Text = null;
	Button _m_Button = null;

	Transform m_Transform { get { return _m_Transform ?? (	_m_Transform = transform	); 		} 		}
	BoxCollider m_BoxCollider { get { return _m_BoxCollider ?? (	_m_BoxCollider = GetComponent<BoxCollider>()	); 		} 		}
	Rigidbody m_Rigidbody { get { return _m_Rigidbody ?? (	_m_Rigidbody = GetComponent<Rigidbody>()	); 		} 		}
	MeshRenderer m_MeshRenderer { get { return _m_MeshRenderer ?? (	_m_MeshRenderer = GetComponent<MeshRenderer>()	); 		} 		}
	ParticleSystem m_ParticleSystem { get { return _m_ParticleSystem ?? (	_m_ParticleSystem = GetComponent<ParticleSystem>()	); 		} 		}
	ParticleSystemRenderer m_ParticleSystemRenderer { get { return _m_ParticleSystemRenderer ?? (	_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()	); 		} 		}
	RectTransform m_RectTransform { get { return _m_RectTransform ?? (	_m_RectTransform = GetComponent<RectTransform>()	); 		} 		}
	Image m_Image { get { return _m_Image ?? (	_m_Image = GetComponent<Image>()	); 		} 		}
	Text m_Text { get { return _m_Text ?? (	_m_Text = GetComponent<Text>()	); 		} 		}
	Button m_Button { get { return _m_Button ?? (	_m_Button = GetComponent<Button>()	); 		} 		}

	#endregion
}
