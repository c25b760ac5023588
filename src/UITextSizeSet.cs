/*
 * Widens this rect every frame to fit the text's preferred width.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class UITextSizeSet:MyBehavier {
	void Update () {
		m_RectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,m_Text.preferredWidth);
	}
}
