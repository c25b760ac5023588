/*
 * Pops up a counter text that stays enlarged while it keeps being updated and shrinks away
 * afterward. FlushText shows the root, sets the text, jumps the scale ratio to 1 and refreshes a 2
 * s countdown. Update eases the ratio back to 0, scaling between 4 and 2. Over the countdown's
 * last 0.3 s it shrinks the scale from 2 toward 0, and it hides the root once the countdown reads
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class DoubleCoinsRageText : MyBehavier
{
    #region prop

    private Countdown m_CountDown = new Countdown(2f);



    private bool IsShow = false;

    private float s_CurntRatio = 0f;
    private float s_TargetRatio = 0f;


    [SerializeField]
    private RectTransform m_Root;
    [SerializeField]
    private Text m_CoinText;

    #endregion

    #region API

    public void FlushText(string text)
    {
        Show();

        m_CoinText.text = text;

        // Each call, such as one on every payout frame, resets the text to full size.
        s_CurntRatio = 1f;

        m_CountDown.FlushLastTime();
    }

    #endregion

    #region Tool

    void Show()
    {
        if (IsShow)
            return;

        IsShow = true;
        m_Root.gameObject.SetActive(true);
    }

    #endregion

    #region Update

    void Update()
    {
        if (s_CurntRatio!=s_TargetRatio)
        {
            var vec=s_TargetRatio-s_CurntRatio;
            vec=Mathf.Min(vec.Length(),5f*Time.deltaTime)*vec.Normal();
            s_CurntRatio+=vec;

            m_Root.localScale=Vector3.one*Mathf.Lerp(2f,4f,BezierTool.easeInQuadEx(s_CurntRatio));
        }
        else if (m_CountDown.TimeLeft<0.3f && m_CountDown.TimeLeft>0f)
        {
            m_Root.localScale=Vector3.one*Mathf.Lerp(0f,2f,BezierTool.easeInQuadEx(m_CountDown.TimeLeft/0.3f));
        }
        else if (m_CountDown.TimeLeft==0f && m_Root.gameObject.activeSelf)
        {
            m_Root.gameObject.SetActive(false);

            IsShow = false;
        }
    }

    #endregion


}
