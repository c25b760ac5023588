/*
 * Component that keeps a serialized background image and two ratio fields; its Show, Hide and
 * per-frame Update contain no statements.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using NortaLix;

public class ADBGManager : MyBehavier {

	float m_MainRatio;
	float m_TargetRatio;

	[SerializeField] UI.Image m_BGImage;
	public void Show(){
	}
	public void Hide(){
	}

	void Update () {
	}
}
