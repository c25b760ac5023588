/*
 * Eases a rage ratio toward a target derived from ScoreLevel at RatioSpeed per second, showing the
 * orange effect for ratios in [0.5, 1) and the red one from 1 upward.
 */
using UnityEngine;
using NortaLix;

public class ScoreRage : MyBehavier {

	/// <summary>
	/// Each score level fills half the bar: level 1 at ratio 0.5 gives 0.25, and level 3 or beyond
	/// clamps to 1.
	/// </summary>
	private float TargetRatio {get{ return Mathf.Clamp01((ScoreLevel.Ins.CurntScoreLevel - 1 + ScoreLevel.Ins.CurntScoreLevelRatio) / 2f); }}
	private float CurntRatio;
	private const float FullLength = 500f;
	private const float FullPointScale = 0.5f;
	private const float NormalPointScale = 0.3f;
	private const float RatioSpeed = 1f;
	[SerializeField] private RectTransform orangeTrans;
	[SerializeField] private RectTransform redTrans;
	[SerializeField] private RectTransform[] orangePoint;
	[SerializeField] private RectTransform[] redPoint;
	[SerializeField] private GameObject orangeRage;
	[SerializeField] private GameObject redRage;

	void Update () {
		if(CurntRatio != TargetRatio){
			float _normalSpeed = TargetRatio - CurntRatio;
			_normalSpeed = Mathf.Min(_normalSpeed.Length(), RatioSpeed * Time.deltaTime) * _normalSpeed.Normal();
			CurntRatio += _normalSpeed;
		}

		if(CurntRatio >= 0.5f && CurntRatio < 1f){
			orangeRage.SetActive(true);
		}else{
			orangeRage.SetActive(false);
		}
		if(CurntRatio >= 1f){
			redRage.SetActive(true);
		}else{
			redRage.SetActive(false);
		}
	}
}
