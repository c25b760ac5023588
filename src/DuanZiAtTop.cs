/*
 * Shows the current text from ScreenShootCanvas in a label, at font size 30 when its IsDZ flag is
 * set and 60 otherwise, and Hide turns the label off.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class DuanZiAtTop : MyBehavier
{
    #region prop

    public static DuanZiAtTop Ins = null;

    [SerializeField]
    private Text m_TextObject;

    #endregion

    #region main

    void Awake()
    {
        Ins = this;
    }
    void OnDestroy()
    {
        Ins = null;
    }

    #endregion

    #region API

    public void Show()
    {
        m_TextObject.gameObject.SetActive(true);
        m_TextObject.text = ScreenShootCanvas.Ins.CurntDZ;

        if (ScreenShootCanvas.Ins.IsDZ)
        {
            m_TextObject.fontSize = 30;
        }
        else
        m_TextObject.fontSize = 60;
    }
    public void Hide()
    {
        m_TextObject.gameObject.SetActive(false);
    }

    #endregion

}
