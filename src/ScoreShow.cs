/*
 * Writes the current score to the text every frame and, while away from its target, slides the
 * label between the top (ratio 0) and bottom (ratio 1) transforms, scaling it from 0.5 to 1. It
 * starts at ratio 0, the top.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class ScoreShow : MonoBehaviour {

	public static ScoreShow Ins = null;

	private float m_CurntRatio;
	private float m_TargetRatio;

	private float m_TopScale = 0.5f;
	private float m_BottomScale = 1f;

	[SerializeField]
	private Text m_Text;

	[SerializeField]
	private Text m_TextShadow;

	[SerializeField]
	private Transform m_TopTrans;
	[SerializeField]
	private Transform m_BottonTrans;

	public float CurntRatio{ get{ return m_CurntRatio;} }

	private RectTransform _m_RectTrans;

	void Awake () {
		Ins = this;
	}

	[ContextMenu("MoveDownTest")]
	public void MoveDown () {
		m_TargetRatio = 1f;
	}

	[ContextMenu("MoveUpTest")]
	public void MoveUp () {
		m_TargetRatio = 0f;
	}

	void Update () {
		m_Text.text = GameProcess.Ins.Score.ToString();
		if(m_CurntRatio != m_TargetRatio){
			float _delta = (m_TargetRatio - m_CurntRatio) * 10 * Time.deltaTime;
			// A minimum step of 0.005 plus the snap below makes the ease land exactly on the
			// target.
			_delta = Mathf.Max(_delta.Length(), 0.005f) * _delta.Normal();
			if(_delta.Length() >= (m_TargetRatio - m_CurntRatio).Length()){
				m_CurntRatio = m_TargetRatio;
			}else{
				m_CurntRatio += _delta;
			}
			m_RectTrans.position = Vector3.Lerp(m_TopTrans.position, m_BottonTrans.position, m_CurntRatio);
			float _newScale = Mathf.Lerp(m_TopScale, m_BottomScale, m_CurntRatio);
			// Only X and Y are scaled; at ratio 0.5 both become 0.75 and Z keeps its value.
			m_RectTrans.localScale = m_RectTrans.localScale.SetX(_newScale).SetY(_newScale);

		}
	}

	#region Self Component
	private RectTransform m_RectTrans {get{return _m_RectTrans ?? (_m_RectTrans = this.GetComponent<RectTransform>());}}
	#endregion
}
