/*
 * Makes the scale bounce between 5 and 7 in a cycle of shrinking sine bumps. While IsWorking is
 * set, the ratio wraps every second, so the bounce repeats. Otherwise the ratio keeps growing past
 * 0.7, where GetHeightRatio returns 0, so the current bounce finishes and the scale rests at 5.
 */
using UnityEngine;

public class DropToGround : NortaLix.MyBehavier
{
    #region prop

    public bool IsWorking = false;

    /// <summary>
    /// Starts at 1, past the last bump, so the scale rests at 5 until IsWorking wraps it back to
    /// the start of a cycle.
    /// </summary>
    private float s_MainRatio = 1f;

    #endregion

    #region update

    void Update()
    {
        if (IsWorking)
        {
            s_MainRatio+=Time.deltaTime;
            s_MainRatio=s_MainRatio%1f;


            m_RectTransform.localScale=Vector3.Lerp(Vector3.one*5,Vector3.one*7f,GetHeightRatio(s_MainRatio));
        }
        else
        {
            s_MainRatio+=Time.deltaTime;
            m_RectTransform.localScale=Vector3.Lerp(Vector3.one*5,Vector3.one*7f,GetHeightRatio(s_MainRatio));
        }
    }

    #endregion

    #region tool

    float GetHeightRatio(float mainRatio)
    {
        // Four bumps of height 1, 0.2, 0.06 and 0.02, then flat from 0.7 on; 0.2 returns 1 (scale
        // 7) and 0.475 returns 0.2 (scale 5.4).
        if (mainRatio<0.4f)
            return _sin(mainRatio/0.4f,1f);
        else if (mainRatio<0.55f)
            return _sin((mainRatio-0.4f)/0.15f,0.2f);
        else if (mainRatio<0.65f)
            return _sin((mainRatio-0.55f)/0.1f,0.06f);
        else if (mainRatio<0.7f)
            return _sin((mainRatio-0.65f)/0.05f,0.02f);
        else
            return 0f;
    }
    float _sin(float ratio,float scale)
    {
        return Mathf.Sin(ratio*Mathf.PI)*scale;
    }

    #endregion

}
