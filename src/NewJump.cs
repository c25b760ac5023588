/*
 * Bounces UI children in a staggered wave. A shared phase loops every five seconds, and each child
 * reads it 0.02 later than the child before.
 */
using UnityEngine;
using NortaLix;

public class NewJump : MyBehavier {

	const float JUMP_HEIGHT = 5f;

	float s_MainRatio = 0f;

	[SerializeField]
	RectTransform[] m_ChildArray;

	void Update(){
		s_MainRatio += Time.deltaTime * .2f;
		s_MainRatio -= (int)s_MainRatio;

		for(int i = 0 ; i < m_ChildArray.Length ; i++){
			var heightRatio = GetHeightRatio(s_MainRatio, .4f + i * .02f);
			m_ChildArray[i].anchoredPosition = m_ChildArray[i].anchoredPosition.SetY(JUMP_HEIGHT * heightRatio);
		}
	}

	float GetHeightRatio(float mainRatio, float selfRatio){
		float dif = selfRatio - mainRatio;
		// 12π gives six sine cycles per phase unit. Negative halves clamp to 0, so heights run
		// from 0 to 5.
		float heightRatio = Mathf.Sin(dif * Mathf.PI * 12f);
		return Mathf.Max(heightRatio, 0f);
	}
}
