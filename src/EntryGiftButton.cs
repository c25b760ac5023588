/*
 * Shows or hides the entry gift purchase button from a model that holds IsShow. Show and Hide flip
 * that flag and reapply it through SetWithModel, and Start applies the current model, which is
 * hidden by default. A click starts the purchase with EntryGiftButton_Ex.BuyEntryGiftCallBack as
 * the completion callback.
 */
using UnityEngine;
using NortaLix;

public class EntryGiftButton : MyBehavier
{
    #region prop

    public static EntryGiftButton Ins = null;

    [SerializeField]
    private GameObject m_ObjectRoot;

    public GameObject m_ADCoins;



    private EntryGiftButton_Model m_Model = new EntryGiftButton_Model();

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

    void Start()
    {
        SetWithModel(m_Model);
    }

    #endregion
    #region Set

    public void SetWithModel(EntryGiftButton_Model model)
    {
        // Keeps the passed model, so later Show and Hide calls change that same object.
        m_Model = model;

        m_ObjectRoot.SetActive(model.IsShow);
    }

    #endregion
    #region API

    public void Show()
    {
        m_Model.IsShow = true;
        SetWithModel(m_Model);
    }
    public void Hide()
    {
        m_Model.IsShow = false;
        SetWithModel(m_Model);
    }

    #endregion
    #region button

    public void BuyEntryGiftButtonClick()
    {
        SoomlaAndFacebook.Ins.BuyEntryGift(new System.Action(EntryGiftButton_Ex.BuyEntryGiftCallBack));
        ClickSound.ButtonClickPlay();
    }

    #endregion

}
