/*
 * Controls the free gift popup. Show either reveals the gift when the wait is over or shows the
 * remaining hours and minutes. The gift button opens the gift once, awards either a new bullet or
 * coins, and then hides both panels. Update deactivates each animated panel after its MainRatio
 * falls to zero or below.
 */
using System;
using System.Globalization;
using NortaLix;
using UnityEngine;
using UnityEngine.UI;

public class TimeGiftUI : MyBehavier
{
    public static TimeGiftUI Ins = null;

    private bool HasClick = false;

    [SerializeField]
    private Text m_LeftTimeText;

    [SerializeField]
    private LeftToRightShow m_LeftTimeShowAnim;

    [SerializeField]
    private LeftToRightShow m_FreeGiftAnim;
    [SerializeField]
    private Text m_FreeGift;
    [SerializeField]
    private Text m_FreeGiftButtonText;

    [SerializeField]
    private CoinRage m_CoinRage;

    private void Awake()
    {
        Ins = this;
    }

    private void OnDestroy()
    {
        Ins = null;
    }

    private void Start()
    {
        m_FreeGift.text = TextCenter.Ins.FreeGift;
        m_FreeGiftButtonText.text = TextCenter.Ins.OpenGift;
    }

    /// <summary>
    /// Returns true only when the gift is ready. HasClick is cleared so that one button press is
    /// accepted per Show.
    /// </summary>
    public bool Show()
    {
        HasClick = false;
        if (LeftTimeShow())
        {
            FreeGiftShow();
            return true;
        }
        return false;
    }

    private void Update()
    {
        if (m_LeftTimeShowAnim.MainRatio <= 0f && m_LeftTimeShowAnim.gameObject.activeSelf)
        {
            m_LeftTimeShowAnim.gameObject.SetActive(false);
        }
        if (m_FreeGiftAnim.MainRatio <= 0f && m_FreeGiftAnim.gameObject.activeSelf)
        {
            m_FreeGiftAnim.gameObject.SetActive(false);
        }
    }

    private bool LeftTimeShow()
    {
        // A wait of exactly zero is not below zero, so the countdown path runs and shows 0 hours
        // and 0 minutes.
        if (FreeGift.LeftTimeToNextGift < new TimeSpan(0, 0, 0))
        {
            return true;
        }
        int placeholder = 0;
        // Each %s in the localized text becomes a numbered placeholder in order, so "%s h %s m"
        // turns into "{0} h {1} m" and prints as "3 h 5 m" when 3:05 is left.
        m_LeftTimeText.text =
            string.Format(System.Text.RegularExpressions.Regex.Replace(TextCenter.Ins.FreeGiftLeftTime, "%s", m => "{" + placeholder++ + "}"), FreeGift.LeftTimeToNextGift.Hours.ToString(),
                FreeGift.LeftTimeToNextGift.Minutes.ToString());
        m_LeftTimeShowAnim.gameObject.SetActive(true);
        m_LeftTimeShowAnim.Show();
        return false;
    }

    private void FreeGiftShow()
    {
        Debug.Log("FreeGiftShow");
        m_FreeGiftAnim.gameObject.SetActive(true);
        m_FreeGiftAnim.Show();
    }

    public void Hide()
    {
        HideFreeGift();
        HideLeftTime();
        GameProcess.Ins.GiftPanelClose(2);
    }

    private void HideFreeGift()
    {
        m_FreeGiftAnim.Hide();
    }

    private void HideLeftTime()
    {
        m_LeftTimeShowAnim.Hide();
    }

    public void FreeGiftButtonClick()
    {
        if (HasClick)
            return;
        HasClick = true;
        ClickSound.ButtonClickPlay();
        var newCoins = FreeGift.OpenGift();
        // A random unowned bullet is requested on every click. It is granted only if the gift is
        // at least 250 coins, RandomSuccess(0.1f) succeeds and the id is positive, and in that
        // case CoinRage is not run.
        var newBullet = SoomlaAndFacebook.Ins.GetRandomBulletThatIDidntHave_AfterCheck();
        if (newCoins >= 250 && OtherTool.RandomSuccess(0.1f) && newBullet > 0)
        {
            Archive.GetBullet(newBullet);
            BulletSelectButton.Ins.HasNewBullet = true;
            SoomlaAndFacebook.Ins.CheckAllBulletIsHave();
            ToyPanelUI.Show(newBullet);
        }
        else
        {
            m_CoinRage.Rage((int)newCoins);
        }
        Hide();
    }
    [ContextMenu("1 h")]
    public void OneHourEarlier()
    {
        // Context menu item that moves the stored last gift time one hour back. DateTime.Parse
        // throws if the stored string is not a valid date.
        Archive.LastFreeGiftGetTime = (DateTime.Parse(Archive.LastFreeGiftGetTime, CultureInfo.InvariantCulture) - new TimeSpan(1, 0, 0)).ToString(CultureInfo.InvariantCulture);
    }
}
