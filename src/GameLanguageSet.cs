/*
 * Fills the store, new-toy and restore-purchases labels from TextCenter's localized strings once,
 * at Start.
 */
using UnityEngine;
using NortaLix;
using UnityEngine.UI;

public class GameLanguageSet : MyBehavier
{
    [SerializeField]
    private Text m_Store;
    [SerializeField]
    private Text m_GetANewToy;
    [SerializeField]
    private Text m_RestorePurchases;

    void Start()
    {
        m_Store.text=TextCenter.Ins.Store;
        m_GetANewToy.text=TextCenter.Ins.GetANewToy;
        m_RestorePurchases.text=TextCenter.Ins.RestorePurchases;
    }
}
