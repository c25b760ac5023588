/*
 * Fades a single on-screen message in and out through a four-step state in s_MainState. Show and
 * Hide only set the target alpha and the state, and Update steps s_AnimRatio toward the target,
 * each step capped by ALPHA_SPEED * Time.deltaTime. Once the target is reached, Update advances
 * state 2 to 3 or 4 to 1. The text, outline and shadow are on in every state but 1, and returning
 * to 1 also moves the text back to its start position.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class GameText : MyBehavier {
    public static GameText Ins = null;

    private void Awake()
    {
        Ins = this;
    }

    private int s_MainState;
    // 主状态:
    // 1. 文字消失
    // 2. 文字开始透明度渐变
    // 3. 文字保持不变
    // 4. 文字消除
    private float s_AnimRatio; // ratio
    private float s_TargetAnimRatio; // target ratio
    private const float ALPHA_SPEED = 5;

    [SerializeField]
    private Transform m_BulletPanelTextPosition;
    /// <summary>
    /// Captured in Start; BulletPanelTextShow moves the text away, and the return to state 1
    /// restores this position.
    /// </summary>
    private Vector3 m_StartPosition;

	// Use this for initialization
	void Start () {
		s_AnimRatio = 0;
        s_TargetAnimRatio = 0;
        m_Text.color = m_Text.color.SetAlpha(0);
        s_MainState = 1;
        m_StartPosition = m_Transform.position;
	}
    
    public void BulletPanelTextShow()
    {
        // 显示购买子弹的字样
        m_Transform.position = m_BulletPanelTextPosition.position;
        Show("Purchse a new bullet set");
    }

    public void BulletPanelTextHide()
    {
        // 隐藏购买子弹字样
        Hide();
    }

    public void Show(string str)
    {
        m_Text.text = str;
        s_TargetAnimRatio = 1;
        s_MainState = 2;
        // Cancels a pending HideByTime so an old timer cannot hide the new message.
        if (IsInvoking())
        {
            CancelInvoke();
        }
    }
    public void Hide()
    {
        if (IsInvoking())
        {
            CancelInvoke();
        }
		s_TargetAnimRatio = 0;
        s_MainState = 4;
    }

    /// <summary>
    /// Hides after the given seconds unless a later Show or Hide cancels it first.
    /// </summary>
    public void HideByTime(float time)
    {
        Invoke("Hide", time);
    }
	
	// Update is called once per frame
	void Update () {
        if (s_AnimRatio != s_TargetAnimRatio)
        {
            // get distance
            float distance = s_TargetAnimRatio - s_AnimRatio;
            distance = distance.Normal() * Mathf.Min(distance.Length(), ALPHA_SPEED*Time.deltaTime);

            // animation
            s_AnimRatio += distance;
            m_Text.color = m_Text.color.SetAlpha(s_AnimRatio);
        }
        else
        {
            // main animation end, change to next state
            if (s_MainState == 2)
            {
                s_MainState = 3;
            }
            if (s_MainState == 4)
            {
                s_MainState = 1;
            }
        }


        // enabled
        if(s_MainState != 1 && !m_Text.enabled)
        {
            // enabled
            m_Text.enabled = true;
            m_Outline.enabled = true;
            m_Shadow.enabled = true;
        }
        else if(s_MainState == 1 && m_Text.enabled)
        {
            m_Text.enabled = false;
            m_Outline.enabled = false;
            m_Shadow.enabled = false;
            m_Transform.position = m_StartPosition;
        }
	}
}
