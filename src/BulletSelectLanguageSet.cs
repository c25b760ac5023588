/*
 * At Start, shows or hides the bullet name text according to TextCenter.Ins.NeedBulletName. When
 * the name is shown, it passes the unit rect's anchored position through OffsetY(15.0f).
 */
using UnityEngine;
using NortaLix;

public class BulletSelectLanguageSet : MyBehavier
{
    [SerializeField]
    private GameObject m_NameText;
    [SerializeField]
    private RectTransform m_UnitRectTrans;
    private void Start()
    {
        if (TextCenter.Ins.NeedBulletName)
        {
            m_NameText.SetActive(true);
            m_UnitRectTrans.anchoredPosition = m_UnitRectTrans.anchoredPosition.OffsetY(15.0f);
        }
        else
        {
            m_NameText.SetActive(false);
        }
    }
}
