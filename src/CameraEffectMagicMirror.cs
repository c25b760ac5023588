/*
 * Runs one timed camera effect at a time, chosen by index. Indices 0–5 enable the RenderTextureX
 * component with one of four materials, which are built lazily from two shaders, and set that
 * material's shader parameters to full strength. Index 6 raises alpha-effect flags on GameProcess,
 * and index 7 tweens GameProcess's disturb image across the view. Update fades the parameters out
 * over the last half second, then calls EndEffect, which switches rendering off and returns the
 * image. In game mode 3 the requested index is replaced by a random one from 4–7; in other modes,
 * scores below 200 cut the duration to two thirds.
 */
using UnityEngine;

/// <summary>
/// 摄像机魔镜效果
/// </summary>
public class CameraEffectMagicMirror : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// 工作中
	/// </summary>
	bool IsWorking;

	/// <summary>
	/// 当前材质
	/// </summary>
	Material m_CurntMaterial;

	/// <summary>
	/// 当前时间长度
	/// </summary>
	float m_TimeLength;

	/// <summary>
	/// 开始时间
	/// </summary>
	float m_StartTime = -100;

	/// <summary>
	/// 当前序号
	/// </summary>
	int m_CurntIndex = -1;

	/// <summary>
	/// Index picked by the previous StartNoSameEffect call, so that the next pick can differ from
	/// it.
	/// </summary>
	int s_LastIndex;

	/// <summary>
	/// StartNoSameEffect draws only from indices 0 to EffectCount - 1.
	/// </summary>
	int EffectCount = 4;

	/// <summary>
	/// 水波效果着色材质1
	/// </summary>
	Material _m_WaveMaterial1;

	/// <summary>
	/// 水波效果着色材质2
	/// </summary>
	Material _m_WaveMaterial2;

	Material _m_WaveMaterial3;

	Material _m_WaveMaterial4;

	[SerializeField]
	Shader m_WaveShader;

	[SerializeField]
	Shader m_TriShader;

	#endregion

	/// <summary>
	/// 实例
	/// </summary>
	public static CameraEffectMagicMirror Ins = null;

	void Awake()
	{
		Ins = this;
	}

	/// <summary>
	/// 开始效果
	/// </summary>
	public void  StartEffect(int index, float timeLength)
	{
		if (GameProcess.GameMode == 3)
		{
			// r is 0–99. After 30 seconds of game time, indices 4/5/6/7 get 15/15/40/30 percent;
			// before that they get 20/20/30/30.
			int r = Random.Range(0, 100);
			if (GameProcess.Ins.GameTime > 30)
			{
                if (r < 15)
                {
                    index = 4;
                }
                else if (r < 30)
                {
                    index = 5;
                }
                else if (r < 70)
                {
                    index = 6;
                }
                else
                {
                    index = 7;
                }

            }
			else
			{
                if (r < 20)
                {
                    index = 4;
                }
                else if (r < 40)
                {
                    index = 5;
                }
                else if (r < 70)
                {
                    index = 6;
                }
                else
                {
                    index = 7;
                }

            }
		}
		else
		{
			if (GameProcess.Ins.Score < 200)
			{
				// For example, a 3-second effect becomes 2 seconds.
				timeLength = timeLength * 2 / 3f;
			}
		}

		switch (index)
		{
			case 0:
				m_CurntMaterial = m_WaveMaterial1;
				break;
			case 1:
				m_CurntMaterial = m_WaveMaterial2;
				break;
			case 2:
				m_CurntMaterial = m_WaveMaterial3;
				break;
			case 3:
				m_CurntMaterial = m_WaveMaterial4;
				break;
			// Indices 4 and 5 share material instances with 0 and 2, so the parameters set below
			// overwrite those materials' earlier values.
			case 4:
				m_CurntMaterial = m_WaveMaterial1;
				break;
			case 5:
				m_CurntMaterial = m_WaveMaterial3;
				break;
			case 6:
                // m_CurntMaterial is left unchanged here, which is why the material path below is
                // limited to index 5 or lower.
                GameProcess.Ins.m_isAlphaEffect = true;
                GameProcess.Ins.m_stopAlphaEffect = false;
                GameProcess.Ins.m_currentAlpha = 1;
                break;
            case 7:
                iTween.MoveTo(GameProcess.Ins.m_DisturbImage, new Vector3(0.3f, 0.2f, 0.5f), 2);
                // After 0.5 s, MoveCloud slides the image on with an 8-second linear tween.
                Invoke("MoveCloud", 0.5f);
                break;
		}
		m_CurntIndex = index;
		m_TimeLength = timeLength;
		m_StartTime = Time.time;
		IsWorking = true;
		if (index <= 5)
		{
			GetComponent<RenderTextureX>().enabled = true;
			GetComponent<RenderTextureX>().SetMat(m_CurntMaterial);
		}

		// With t = 1, each Lerp returns its end value, giving the full-strength settings that
		// Update later lerps back from.
		float t = 1;
		if (m_CurntIndex == 0)
		{
			m_CurntMaterial.SetFloat("_Speed", -2f);
			m_CurntMaterial.SetFloat("_Height", 0.2f * 18.4f);
			m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.05f * 2, t));
		}
		else if (m_CurntIndex == 1)
		{
			m_CurntMaterial.SetFloat("_Speed", -0.3f);
			m_CurntMaterial.SetFloat("_Height", 0.2f);
			m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.03f, t));
		}
		else if (m_CurntIndex == 2)
		{
			m_CurntMaterial.SetFloat("_YOffset", 0);
			m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(25, 1.2f, t));
			m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(50, 3.46f, t));
			m_CurntMaterial.SetFloat("_Reversion", 1);
		}
		else if (m_CurntIndex == 3)
		{
			m_CurntMaterial.SetFloat("_YOffset", 0);
			m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(0, 0.2f, t));
			m_CurntMaterial.SetFloat("_Width", 1);
			m_CurntMaterial.SetFloat("_Reversion", 0);
		}
		else if (m_CurntIndex == 4)
		{
			m_CurntMaterial.SetFloat("_Speed", -0.3f);
			m_CurntMaterial.SetFloat("_Height", 0.2f);
			m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.05f, t));
		}
		else if (m_CurntIndex == 5)
		{
			m_CurntMaterial.SetFloat("_YOffset", 0);
			m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(0, 0.4f, t));
			m_CurntMaterial.SetFloat("_Width", 1);
			m_CurntMaterial.SetFloat("_Reversion", 0);
		}
	}

	/// <summary>
	/// 开始不是相邻的效果
	/// </summary>
	public void StartNoSameEffect(float timeLength)
	{
		// Random.Range(1, 4) returns 1–3, so the new index never equals the last one. For example,
		// last 2 plus a draw of 3 gives 5 % 4 = 1.
		int newIndex = (s_LastIndex + Random.Range(1, EffectCount)) % EffectCount;
		this.StartEffect(newIndex, timeLength);
		s_LastIndex = newIndex;
	}

	/// <summary>
	/// 结束效果
	/// </summary>
	public virtual void EndEffect()
	{
		IsWorking = false;
		// This runs for every index, so it also stops the alpha effect and moves the image even
		// after a material effect.
		GetComponent<RenderTextureX>().enabled = false;

        GameProcess.Ins.m_stopAlphaEffect = true;
        iTween.MoveTo(GameProcess.Ins.m_DisturbImage, new Vector3(GameProcess.Ins.m_DisturbImage.transform.position.x, 0.2f, 1f), 1);
        // BackCloud returns the image to (0.3, 0.2, 1) one second later.
        Invoke("BackCloud", 1);

    }
    void MoveCloud()
    {
        iTween.MoveTo(GameProcess.Ins.m_DisturbImage, iTween.Hash("position",new Vector3(-0.5f, 0.2f, 0.5f) , "time", 8f, "easetype", iTween.EaseType.linear));
    }
    void BackCloud()
    {
        iTween.MoveTo(GameProcess.Ins.m_DisturbImage, new Vector3(0.3f, 0.2f, 1f), 1f);
    }
	/// <summary>
	/// 马上结束效果
	/// </summary>
	public void EndEffectRightNow()
	{
		// Only shortens the effect: the end is moved to now + 0.5 s so the fade still plays. For
		// example, start 10, now 11, length 5 gives a new length of 1.5.
		if (LeftTime > 0.5f)
		{
			m_TimeLength = Time.time - m_StartTime + 0.5f;
		}
	}

	/// <summary>
	/// 剩余的时间
	/// </summary>
	public float LeftTime
	{
		get
		{
			// Clamped at 0. Because m_StartTime starts at -100, this reads 0 before any effect has
			// run.
			return Mathf.Max(0, m_StartTime + m_TimeLength - Time.time);
		}
	}

	#region Material

	/// <summary>
	/// 水波效果着色材质1
	/// </summary>
	Material m_WaveMaterial1
	{
		get
		{
			return _m_WaveMaterial1 == null ? _m_WaveMaterial1
				= new Material(m_WaveShader) : _m_WaveMaterial1;
		}
	}

	/// <summary>
	/// 水波效果着色材质2
	/// </summary>
	Material m_WaveMaterial2
	{
		get
		{
			return _m_WaveMaterial2 == null ? _m_WaveMaterial2
				= new Material(m_WaveShader) : _m_WaveMaterial2;
		}
	}

	Material m_WaveMaterial3
	{
		get
		{
			return _m_WaveMaterial3 == null ? _m_WaveMaterial3
				= new Material(m_TriShader) : _m_WaveMaterial3;
		}
	}

	Material m_WaveMaterial4
	{
		get
		{
			return _m_WaveMaterial4 == null ? _m_WaveMaterial4
				= new Material(m_TriShader) : _m_WaveMaterial4;
		}
	}

	#endregion

	void  Update()
	{
		if (IsWorking)
		{
			// EndEffect clears IsWorking, so it runs once per effect.
			if (LeftTime <= 0)
			{
				EndEffect();
			}

			else if (LeftTime <= 0.5f)
			{
				// t falls from 1 to 0 over the last half second. For example, LeftTime 0.25 gives
				// t = 0.5, and for index 1 a width of 0.015.
				float t = LeftTime / 0.5f;
				if (m_CurntIndex == 0)
				{
					m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.05f * 2, t));
				}
				else if (m_CurntIndex == 1)
				{
					m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.03f, t));
				}
				else if (m_CurntIndex == 2)
				{
					m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(25, 1.2f, t));
					m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(50, 3.46f, t));
				}
				else if (m_CurntIndex == 3)
				{
					m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(0, 0.2f, t));
				}
				else if (m_CurntIndex == 4)
				{
					m_CurntMaterial.SetFloat("_Width", Mathf.Lerp(0, 0.05f, t));
				}
				else if (m_CurntIndex == 5)
				{
					m_CurntMaterial.SetFloat("_YScale", Mathf.Lerp(0, 0.4f, t));
				}
			}
		}
	}
}
