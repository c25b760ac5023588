using UnityEngine;
using NortaLix;

/// <summary>
/// Reveals a RectTransform from left to right by moving sizeDelta.x from -640 at ratio 0 to 0 at
/// ratio 1, at no more than 5 ratio units per second.
/// </summary>
public class LeftToRightShow : MyBehavier {
	#region ~~~~~~~~~~~~~~~ Fields ~~~~~~~~~~~~~~
	float s_CurntRatio = 0f, s_TargetRatio = 0;
	#endregion

	public float MainRatio {
		get{ return s_CurntRatio;}
	}

	public void Show () {
		s_CurntRatio = .01f;
		s_TargetRatio = 1;
	}

	public void Hide () {
		s_TargetRatio = 0f;
		s_CurntRatio = 0f;	
		// The width is written here at once, because Update does nothing while the ratio already
		// equals the target.
		m_RectTransform.sizeDelta = m_RectTransform.sizeDelta.SetX( Mathf.Lerp(-640,0,s_CurntRatio));

	}
	
	void Update () {
		if(s_CurntRatio != s_TargetRatio)
		{
			float speed = s_TargetRatio - s_CurntRatio;
			speed = Mathf.Min(speed.Length() , 5 * Time.deltaTime) * speed.Normal();
			s_CurntRatio += speed;
			m_RectTransform.sizeDelta = m_RectTransform.sizeDelta.SetX(  Mathf.Lerp(-640,0,s_CurntRatio));
		}
	}
}
