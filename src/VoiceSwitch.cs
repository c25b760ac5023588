/*
 * Toggles sound. Click only flips Archive.Voice, and Update restyles the icons and button colours
 * on any frame where the stored value differs from s_LastVoice, so changes made elsewhere are
 * shown too. The cached component properties fill their backing fields on first access.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceSwitch : MonoBehaviour {
	[SerializeField]
	private Color m_BottomOnColor;
	[SerializeField]
	private Color m_BottomOffColor;
	[SerializeField]
	private Color m_TopOnColor;
	[SerializeField]
	private Color m_TopOffColor;
	[SerializeField]
	private Sprite m_OnSprite;
	[SerializeField]
	private Sprite m_OffSprite;

	[SerializeField]
	private Image[] m_IconArray;
	[SerializeField]
	private Image m_ButtonTop;
	[SerializeField]
	private Image m_ButtonBottom;

	/// <summary>
	/// This defaults to false, so when Voice starts off no restyle runs and the switch keeps its
	/// scene appearance until the first change.
	/// </summary>
	private bool s_LastVoice;

	private Transform _m_Transform;
	private BoxCollider _m_BoxCollider;
	private Rigidbody _m_Rigidbody;
	private MeshRenderer _m_MeshRenderer;

	void Update () {
		if(s_LastVoice != Archive.Voice){
			m_ButtonStateSet(Archive.Voice);
			s_LastVoice = Archive.Voice;
		}
	}

	public void Click(){
		Archive.Voice = ! Archive.Voice;
	}
	
	/// <summary>
	/// Every icon in m_IconArray gets the same sprite, while the top and bottom images take
	/// separate on and off colours.
	/// </summary>
	private void m_ButtonStateSet(bool state){
		if(state){
			foreach(var item in m_IconArray){
				item.sprite = m_OnSprite;
			}
			m_ButtonTop.color = m_TopOnColor;
			m_ButtonBottom.color = m_BottomOnColor;
		}else{
			foreach(var item in m_IconArray){
				item.sprite = m_OffSprite;
			}
			m_ButtonTop.color = m_TopOffColor;
			m_ButtonBottom.color = m_BottomOffColor;
		}
	}

	private Transform m_Transform{
		get{ return _m_Transform ?? (_m_Transform = transform); }
	}

	private BoxCollider m_BoxCollider{
		get{ return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
	}

	private Rigidbody m_Rigidbody{
		get{ return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
	}

	private MeshRenderer m_MeshRenderer{
		get{ return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
	}
}
