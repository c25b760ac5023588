/*
 * Drives the confirm/buy button on the bullet selection panel. Each frame it reads the index
 * highlighted by m_UnitSelect and picks a mode. The random entry (-1), index 0 and any index the
 * store reports as bought put it in confirm mode, where Click applies the style and closes the
 * panel. Any other index puts it in buy mode, which disables this button, shows the real-money buy
 * button and fetches that bullet's price text. s_IsConfirm is the shared mode flag: Click branches
 * on it, and the two Switch methods use it to skip repeated work. A real-money purchase finishes
 * later, through a callback that grants the stored index.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletConfirmButtom : MonoBehaviour
{
    [SerializeField]
    private UnitSelect m_UnitSelect;
    [SerializeField]
    private GameObject m_BulletSelectPanel;
    [SerializeField]
    private GameObject m_ConfirmImage;
    [SerializeField]
    private GameObject m_BuyImage;
    private Text _m_BuyText;
    /// <summary>
    /// Looked up on first access and cached after that, so m_BuyImage must carry a Text component
    /// by then.
    /// </summary>
    private Text m_BuyText
    {
        get { return _m_BuyText ?? (_m_BuyText = m_BuyImage.GetComponent<Text>()); }
    }
    [SerializeField]
    private RectTransform m_LeftAnchor;
    /// <summary>
    /// Captured once in Start from the world position.
    /// </summary>
    private Vector3 m_NormalPos;
    [SerializeField]
    private GameObject m_BuyWithMoneyButton;
    [SerializeField]
    private Text m_BuyWithMoneyButtonText;
    [SerializeField]
    private GameObject m_ChangeToIapStoreButton;
    [SerializeField]
    private Text m_BulletNameText;
    /// <summary>
    /// Coin prices are indexed by Archive.BulletBuyCount, the number of coin purchases so far, not
    /// by bullet index. The nth coin purchase costs BULLET_PRICE[n]: 25, 50, 100, 200, 400, then
    /// 800 for each later one. The trailing numeric comments give the array position of each entry.
    /// </summary>
    public static int[] BULLET_PRICE = new int[]
    {
        25,50,100,200,400,
        //土豆
        800,
        //玉色苍龙
        800,
        //幻星
        800,
        //许愿
        800,
        //附魔
        800,
        //火箭
        800,
        //太空边框
        800,
        //棕色软木
        800,
        //u盘
        800,
        //u盘
        800,
        //棕色软木
        800,
        //霓虹闪烁
        800,
        //炫金扑克
        800,
        //水母
        800,
        //水母
        800,
        //旅行青蛙
        800,//21
        800,//22
        800,//23
        800,//24
        800,//25
        800,//26
        800,//27

        //macross
        800,//28

        //attack on titan
        800,//29

        //Final Fantasy
        800,//30

        //Darkest Dungeon
        800,//31
        800,//32

        //初音未来手牌
        800,//33
        800,//34
        800,//35
        800,//36
        
        //使命召唤
        800,//37

        //OMGCAT
        800,//38
        800,//39
        800,//40
        800,//41
        800,//42
        800,//43
        800,//44
        800,//45
        800,//46
        //光环
        800,//47

        //混沌骰子
        800,//48
        800,//49
        800,//50
        800,//51
        
        //dota
        800,//52
        800,//53
        800,//54
        800,//55
        800,//56
        800,//57

        //恶魔城
        800,//58

        //节奏光剑
        800,//59
        
        //生化危机
        800,//60
        800,//61
        800,//62
        800,//63
        800,//64
        800,//65
        800,//66
        800,//67
        800,//68
        800,//69
        800,//70
        800,//71
        800,//72
        800,//73
        800,//74
        800,//75
        800,//76
        800,//77
    };

    /// <summary>
    /// Set when a real-money purchase starts and read by the callback, because the selection may
    /// have moved before the store answers.
    /// </summary>
    private int s_LastBuyClickUnitIndex = -1;
    /// <summary>
    /// The index whose price is on the buy button. SwitchToBuy compares against it so the price
    /// lookup only runs when the selection changes; -1 forces the first lookup.
    /// </summary>
    private int s_LastPriceShowIndex = -1;

    /// <summary>
    /// In confirm mode this applies the selected style and closes the panel; otherwise it buys the
    /// selected bullet with coins.
    /// </summary>
    public void Click()
    {
        if (s_IsConfirm)
        {
            // The random entry is stored as style 9999, which BulletSelectButton.Click turns back
            // into -1 when reopening the panel.
            if (m_UnitSelect.GET_HorizontalUnitIndex == -1)
            {
                GameProcess.Ins.Style = 9999;
            }
            else
            {
                GameProcess.Ins.Style = m_UnitSelect.GET_HorizontalUnitIndex;
            }
            m_BulletSelectPanel.SetActive(false);

            // Follows the same exit sequence as BulletSelectTurnBack.Click: hide the panel, notify
            // GameProcess, then request the interstitial.
            GameProcess.Ins.OutBulletSelectPanel();

            MyAdsManager.Ins.ShowInterstitialAD(10, 1);
        }
        else
        {
            // The price is read before BulletBuyCount is incremented, so the charge and the
            // reported amount both use the current tier. Example: with a count of 2, 100 coins are
            // charged and reported, the count becomes 3, and the next purchase costs 200.
            Archive.GetBullet(m_UnitSelect.GET_HorizontalUnitIndex);
            Archive.Coin -= BULLET_PRICE[Archive.BulletBuyCount];
            MyUmengManager.Ins.BuyBulletWithCoins(BULLET_PRICE[Archive.BulletBuyCount]);
            Archive.BulletBuyCount++;
            SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
        }
        ClickSound.ButtonClickPlay();
    }

    public void BuyWithMoneyButtonClick()
    {
        // Saved before calling the store so the callback grants the bullet that was selected when
        // the purchase began.
        s_LastBuyClickUnitIndex = m_UnitSelect.GET_HorizontalUnitIndex;
        SoomlaAndFacebook.Ins.BuyBullet(s_LastBuyClickUnitIndex, BuyWithMoneyButtonClick_CallBack);
        ClickSound.ButtonClickPlay();
    }

    /// <summary>
    /// Called by the store once payment succeeds; grants the saved index, logs it, then rechecks
    /// ownership.
    /// </summary>
    private void BuyWithMoneyButtonClick_CallBack()
    {
        Archive.GetBullet(s_LastBuyClickUnitIndex);
        MyGoogleAnalytics.Ins.BulletBuy(s_LastBuyClickUnitIndex);
        SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
    }

    /// <summary>
    /// Starts true, so the first SwitchToConfirm call returns at once and leaves the scene's
    /// initial layout untouched.
    /// </summary>
    private bool s_IsConfirm = true;

    /// <summary>
    /// Each of these getters calls GetComponent once, caches the result in its backing field and
    /// returns the cached value afterwards.
    /// </summary>
    private Transform _m_Transform;
    private Transform m_Transform
    {
        get { return _m_Transform ?? (_m_Transform = transform); }
    }

    private BoxCollider _m_BoxCollider;
    private BoxCollider m_BoxCollider
    {
        get { return _m_BoxCollider ?? (_m_BoxCollider = GetComponent<BoxCollider>()); }
    }

    private Rigidbody _m_Rigidbody;
    private Rigidbody m_Rigidbody
    {
        get { return _m_Rigidbody ?? (_m_Rigidbody = GetComponent<Rigidbody>()); }
    }

    private MeshRenderer _m_MeshRenderer;
    private MeshRenderer m_MeshRenderer
    {
        get { return _m_MeshRenderer ?? (_m_MeshRenderer = GetComponent<MeshRenderer>()); }
    }


    private ParticleSystem _m_ParticleSystem;
    private ParticleSystem m_ParticleSystem
    {
        get { return _m_ParticleSystem ?? (_m_ParticleSystem = GetComponent<ParticleSystem>()); }
    }

    private ParticleSystemRenderer _m_ParticleSystemRenderer;
    private ParticleSystemRenderer m_ParticleSystemRenderer
    {
        get { return _m_ParticleSystemRenderer ?? (_m_ParticleSystemRenderer = GetComponent<ParticleSystemRenderer>()); }
    }

    private RectTransform _m_RectTransform;
    private RectTransform m_RectTransform
    {
        get { return _m_RectTransform ?? (_m_RectTransform = GetComponent<RectTransform>()); }
    }

    private Image _m_Image;
    private Image m_Image
    {
        get { return _m_Image ?? (_m_Image = GetComponent<Image>()); }
    }

    private Text _m_Text;
    private Text m_Text
    {
        get { return _m_Text ?? (_m_Text = GetComponent<Text>()); }
    }

    private Button _m_Button;
    private Button m_Button
    {
        get { return _m_Button ?? (_m_Button = GetComponent<Button>()); }
    }

    /// <summary>
    /// Runs the same mode decision as Update once, so the button is in the right mode before the
    /// first frame.
    /// </summary>
    private void Start()
    {
        m_NormalPos = m_Transform.position;
        SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
        // Index -1 (random) and index 0 are treated as always usable without asking the store.
        if (m_UnitSelect.GET_HorizontalUnitIndex == -1)
        {
            SwitchToConfirm();
        }
        else if (m_UnitSelect.GET_HorizontalUnitIndex == 0)
        {
            SwitchToConfirm();
        }
        else if (SoomlaAndFacebook.Ins.HasBuyBulletFromMarket(m_UnitSelect.GET_HorizontalUnitIndex))
        {
            SwitchToConfirm();
        }
        else
        {
            SwitchToBuy();
        }
    }

    private void Update()
    {
        // Re-evaluated every frame, so the mode follows scrolling and completed purchases without
        // any event wiring.
        if ((m_UnitSelect.GET_HorizontalUnitIndex == -1))
        {
            SwitchToConfirm();
        }
        else if (m_UnitSelect.GET_HorizontalUnitIndex == 0)
        {
            SwitchToConfirm();
        }
        else if (SoomlaAndFacebook.Ins.HasBuyBulletFromMarket(m_UnitSelect.GET_HorizontalUnitIndex))
        {
            SwitchToConfirm();
        }
        else
        {
            SwitchToBuy();
        }

        // The name object is switched on or off at Start by BulletSelectLanguageSet; this only
        // writes to it while it is active.
        if (m_BulletNameText.gameObject.activeSelf)
        {
            if (m_UnitSelect.GET_HorizontalUnitIndex == -1)
            {
                m_BulletNameText.text = TextCenter.Ins.RandomBullet;
            }
            else
            {
                // TextCenter.Ins.Bullet is indexed directly by unit index, so it needs an entry
                // for every selectable index.
                m_BulletNameText.text = TextCenter.Ins.Bullet[m_UnitSelect.GET_HorizontalUnitIndex];
            }
        }
    }

    /// <summary>
    /// The early return makes the per-frame calls from Update cost nothing once confirm mode is
    /// set.
    /// </summary>
    private void SwitchToConfirm()
    {
        if (s_IsConfirm)
        {
            return;
        }
        m_ChangeToIapStoreButton.SetActive(false);
        m_ConfirmImage.SetActive(true);
        m_BuyImage.SetActive(false);
        s_IsConfirm = true;
        m_Button.interactable = true;
        
        m_BuyWithMoneyButton.SetActive(false);
    }

    /// <summary>
    /// The price refresh above the mode guard runs even while already in buy mode, so the price
    /// follows the selection as it moves between unbought bullets.
    /// </summary>
    private void SwitchToBuy()
    {
        m_Button.interactable = false;
        m_ChangeToIapStoreButton.SetActive(false);
        if (s_LastPriceShowIndex != m_UnitSelect.GET_HorizontalUnitIndex )
        {
            SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
            string curnt = IAPDemo.Ins.CurrencyCodeAndPriceTwoLine(SoomlaMarketTools.GetBulletWithIndex(m_UnitSelect.GET_HorizontalUnitIndex).ProductId);
            // Keeps the previous text when the lookup gives null or empty. s_LastPriceShowIndex is
            // still updated, so that index is not looked up again until the selection changes.
            if (curnt != string.Empty && curnt != null)
            {
                m_BuyWithMoneyButtonText.text = curnt;
            }
            s_LastPriceShowIndex = m_UnitSelect.GET_HorizontalUnitIndex;
        }
        // The visual switch happens only on the transition from confirm to buy.
        if (!s_IsConfirm)
        {
            return;
        }
        m_ConfirmImage.SetActive(false);
        s_IsConfirm = false;
        m_BuyWithMoneyButton.SetActive(true);
    }
}
