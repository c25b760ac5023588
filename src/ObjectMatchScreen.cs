/*
 * Widens each assigned transform once, in Awake, by multiplying its current x scale by
 * ScreenMsg.WidthScale.
 */
using UnityEngine;
using NortaLix;

public class ObjectMatchScreen : MonoBehaviour
{
	[SerializeField]
	private Transform[] m_MatchArray;

	void Awake()
	{
		for (int i = 0; i < m_MatchArray.Length; ++i)
		{
			// The factor multiplies the scale set in the editor, so a WidthScale of 1.5 on an x of
			// 2 gives 3.
			m_MatchArray[i].localScale = m_MatchArray[i].localScale.SetX(m_MatchArray[i].localScale.x * ScreenMsg.WidthScale);
		}
	}

	#region MyUnityCode
	/// <summary>
	/// Component getters cached on first use; Awake uses none of them.
	/// </summary>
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
}
