/*
 * Animates the on-screen level number and a max image with short scale pops. Update copies
 * ScoreLevel's current level into the text whenever it changes and starts a pop via TextJump. Each
 * pop sets a ratio to 1, which then falls back toward its target at 5 per second while driving a
 * scale through BezierTool.easeInQuadEx. The object disables itself in TEACH mode.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class PowerDataShow : MonoBehaviour
{
	float s_MainRatio = 0f;
	float s_TargetRatio = 0f;

	/// <summary>
	/// Last level shown; starting at 0 means a first level of 0 is not written to the text.
	/// </summary>
	int s_LastPower = 0;

	bool s_InMax = false;
	float s_MaxImageRatio = 0f;
	float s_TargetMaxImageRatio = 0f;
	[SerializeField]BMFont m_BMFont;
	[SerializeField]Text m_Text;
	[SerializeField]RectTransform m_MaxImage;

	public static PowerDataShow Ins = null;

	void Awake()
	{
		Ins = this;
	}

	void OnDestroy()
	{
		Ins = null;
	}

	void Start()
	{
		if(GameProcess.GameMode == GameMode.TEACH)
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(s_LastPower != ScoreLevel.Ins.CurntScoreLevel)
		{
			m_Text.text = ScoreLevel.Ins.CurntScoreLevel.ToString();
			TextJump();
			s_LastPower = ScoreLevel.Ins.CurntScoreLevel;
		}

		if(s_MainRatio != s_TargetRatio)
		{
			float step = s_TargetRatio - s_MainRatio;

			// Moves at most 5 per second: at dt 0.02 a pop from 1 takes ten frames of 0.1 to reach
			// 0.
			step = Mathf.Min(VectorTool.Length(step) , 5f * Time.deltaTime) * VectorTool.Normal(step);

			s_MainRatio += step;

			// Scale is lerped from 1 to 5 by the eased ratio and is only updated while the ratio
			// is moving.
			m_Text.rectTransform.localScale = Vector3.one * Mathf.Lerp(1 , 5 , BezierTool.easeInQuadEx(s_MainRatio));
		}

		if(s_MaxImageRatio != s_TargetMaxImageRatio)
		{
			float step = s_TargetMaxImageRatio - s_MaxImageRatio;

			step = Mathf.Min(VectorTool.Length(step) , 5f * Time.deltaTime) * VectorTool.Normal(step);

			s_MaxImageRatio += step;

			// Same easing for the max image, between scales 3 and 15.
			m_MaxImage.localScale = Vector3.one * Mathf.Lerp(3 , 15 , BezierTool.easeInQuadEx(s_MaxImageRatio));
		}
	}

	public void TextJump()
	{
		s_MainRatio = 1f;
	}

	/// <summary>
	/// Restarts the max-image pop; with its target left at 0, it eases back down.
	/// </summary>
	public void PowerOverMax()
	{
		s_MaxImageRatio = 1f;
	}

    #region 缓存

    Transform _m_Transform;
    BoxCollider _m_BoxCollider;
    Rigidbody _m_Rigidbody;

    MeshRenderer _m_MeshRenderer;


    Transform m_Transform
    {
        get
        {
            return _m_Transform ?? (_m_Transform = transform);
        }
    }

    BoxCollider m_BoxCollider
    {
        get
        {
            return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>());
        }
    }

    Rigidbody m_Rigidbody
    {
        get
        {
            return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>());
        }
    }

    MeshRenderer m_MeshRenderer
    {
        get
        {
            return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>());
        }
    }

    #endregion
}
