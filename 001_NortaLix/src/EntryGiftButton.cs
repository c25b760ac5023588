using UnityEngine;
using NortaLix;

public class EntryGiftButton : MyBehavier
{
    #region prop

    public static EntryGiftButton Ins = null;

    [SerializeField]
    private GameObject m_ObjectRoot;

    public GameObject m_ADCoins;



    /// <summary>
    /// Show and Hide change this model in place and reapply it, while SetWithModel replaces it. A
    /// new model starts hidden.
    /// </summary>
    private EntryGiftButton_Model m = new EntryGiftButton_Model();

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
        SetWithModel(m);
    }

    #endregion
    #region Set

    public void SetWithModel(EntryGiftButton_Model m)
    {
        this.m = m;

        m_ObjectRoot.SetActive(m.IsShow);
    }

    #endregion
    #region API

    public void Show()
    {
        m.IsShow = true;
        SetWithModel(m);
    }
    public void Hide()
    {
        m.IsShow = false;
        SetWithModel(m);
    }

    #endregion
    #region button

    public void BuyEntryGiftButtonClick()
    {
        // The purchase callback EntryGiftButton_Ex.BuyEntryGiftCallBack grants the bullet and
        // coins and hides the button.
        SoomlaAndFacebook.Ins.BuyEntryGift(new System.Action(EntryGiftButton_Ex.BuyEntryGiftCallBack));
        ClickSound.ButtonClickPlay();
    }

    #endregion

}
