/*
 * Runs the continue screen. Show sets the slide target, lays out the coin button (and the video
 * button when a rewarded video is cached) and pushes CloseButtonClick onto AndroidEscape. Update
 * eases s_MainRatio toward the target, fading the background and sliding the panel between two
 * anchors, and disables both once the ratio is back at zero. The player continues through
 * OneUPClick, which charges coins, or through a finished video reported to ADOver. Closing runs
 * Hide and tells GameProcess to cancel the continue.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class ContinueCanvas : MyBehavier {
    #region IsClickAdRebornButton
    /// <summary>
    /// Null means no video offer is open, false means the video button was shown but not pressed,
    /// and true means it was pressed. Only false leads to the rejection report on close.
    /// </summary>
    private bool? s_IsClickAdRebornButton = null;
    #endregion

    #region Ratio
    /// <summary>
    /// s_MainRatio is the panel's animated position from 0 to 1, and s_RatioTarget is where it is
    /// heading: 1 for shown, 0 for hidden.
    /// </summary>
    private float s_MainRatio = 0f;
    private float s_RatioTarget = 0f;
    #endregion

    [SerializeField]
    private Image m_BGImage;
    [SerializeField]
    private RectTransform m_ContinueTrans;
    [SerializeField]
    private RectTransform[] m_Anchor;

    [SerializeField]
    private RectTransform m_CoinContinueButton;
    [SerializeField]
    private RectTransform m_CoinContinueAnchor;
    [SerializeField]
    private Text m_CoinContinueText;

    [SerializeField]
    private RectTransform m_ADContinueButton;
    [SerializeField]
    private RectTransform[] m_NormalButtonAnchor;

    [SerializeField]
    private Text m_ContinueTitleText;

    public static ContinueCanvas Ins = null;
    void Awake() {
        Ins = this;
        // Subscribes here and unsubscribes in OnDestroy, so a destroyed canvas no longer receives
        // video-end callbacks.
        ADSManager.Ins.OnVideoShowEnd += ADOver;
    }
    void OnDestroy() {
        Ins = null;
        ADSManager.Ins.OnVideoShowEnd -= ADOver;
    }

    void Start() {
        m_ContinueTitleText.text = TextCenter.Ins.Continue;
    }

    public void Sleep() {
        m_BGImage.enabled = false;
        m_ContinueTrans.gameObject.SetActive(false);
    }

    public void WakeUp() {
        m_BGImage.enabled = true;
        m_ContinueTrans.gameObject.SetActive(true);
    }

    /// <summary>
    /// Once the ratio sits at zero with the background still enabled, the else branch disables the
    /// panel so it stops drawing.
    /// </summary>
    void Update() {
        if (s_MainRatio != s_RatioTarget) {
            if (!m_BGImage.enabled)
                WakeUp();

            float length = s_RatioTarget - s_MainRatio;
            // The step size is capped at 4 × deltaTime, so at 60 fps the ratio moves about 0.067
            // per frame and a full slide takes about a quarter second.
            length = Mathf.Min(length.Length(), 4f * Time.deltaTime) * length.Normal();

            s_MainRatio += length;

            // Background alpha follows the ratio but stops at 0.3, so it is fully dimmed once the
            // ratio reaches 0.3.
            m_BGImage.color = m_BGImage.color.SetAlpha(Mathf.Min(0.3f, s_MainRatio));
            m_ContinueTrans.position = Vector3.Lerp(m_Anchor[0].position, m_Anchor[1].position, BezierTool.easeOutQuintEx(s_MainRatio));
        }
        else if (m_BGImage.enabled && s_MainRatio == 0f)
            Sleep();
    }

    public void Show() {
        s_RatioTarget = 1f;

        // With a cached video, both buttons use the two normal anchors and the offer flag starts
        // at false. Without one, the video button is hidden, the coin button moves to its own
        // anchor and the flag stays null.
        if (MyAdsManager.Ins.HasCacheVideo()) {
            m_ADContinueButton.gameObject.SetActive(true);
            m_ADContinueButton.position = m_NormalButtonAnchor[1].position;
            m_CoinContinueButton.position = m_NormalButtonAnchor[0].position;
            ADSManager.Ins.TGSDKShowAdScene();


            // The price is min(CoinRebornCount, 5) × 40: 0, 40, 80, up to a cap of 200. The text's
            // X becomes 0, 10 or 20 for one, two or three digits.
            m_CoinContinueText.text = (Mathf.Min(Archive.CoinRebornCount, 5) * 40).ToString();
            if (Mathf.Min(Archive.CoinRebornCount, 5) * 40 < 10)
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(0f);
            else if (Mathf.Min(Archive.CoinRebornCount, 5) * 40 < 100)
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(10f);
            else
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(20f);

            s_IsClickAdRebornButton = false;
        }
        else {
            m_ADContinueButton.gameObject.SetActive(false);
            m_CoinContinueButton.position = m_CoinContinueAnchor.position;

            m_CoinContinueText.text = (Mathf.Min(Archive.CoinRebornCount, 5) * 40).ToString();
            if (Mathf.Min(Archive.CoinRebornCount, 5) * 40 < 10)
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(0f);
            else if (Mathf.Min(Archive.CoinRebornCount, 5) * 40 < 100)
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(10f);
            else
                m_CoinContinueText.rectTransform.localPosition = m_CoinContinueText.rectTransform.localPosition.SetX(20f);
        }

        AndroidEscape.Ins.Push(CloseButtonClick);
    }

    public void Hide() {
        s_RatioTarget = 0f;

        // A rejection is reported only when the video button was shown and not pressed. The flag
        // is then cleared, so a second close cannot report again.
        if (null != s_IsClickAdRebornButton && false == s_IsClickAdRebornButton) {
            Debug.Log("report rejected");
            ADSManager.Ins.TGSDKReportAdRejected();
        }
        s_IsClickAdRebornButton = null;
        // This Pop matches the Push in Show.
        AndroidEscape.Ins.Pop();
    }

    /// <summary>
    /// Unlike Hide, this jumps the ratio straight to zero and disables the panel at once, with no
    /// slide-out.
    /// </summary>
    public void RebornBreak() {
        s_RatioTarget = 0f;
        s_MainRatio = 0f;
        Sleep();

        if (null != s_IsClickAdRebornButton && false == s_IsClickAdRebornButton) {
            Debug.Log("report rejected");
            ADSManager.Ins.TGSDKReportAdRejected();
        }
        s_IsClickAdRebornButton = null;
        AndroidEscape.Ins.Pop();
    }

    public void CloseButtonClick() {
        Hide();
        ClickSound.ButtonClickPlay();
        CancleContinue();
    }

    private void CancleContinue() {
        GameProcess.Ins.CancleContinueGameOver();
    }

    public void ADClick() {
        s_IsClickAdRebornButton = true;

        // The shared flag tags this video request, and ADOver checks it because every subscriber
        // receives the video-end event.
        ADSManager.ADCallBackFlag = "continue";
        MyAdsManager.Ins.ShowRewardVideo();

        ClickSound.ButtonClickPlay();
    }

    public void ADOver() {
        // Video endings started by other screens carry a different flag and are ignored.
        if (ADSManager.ADCallBackFlag != "continue")
            return;
        GameProcess.Ins.Reborn();
        MyGoogleAnalytics.Ins.ADContinue();
        MyGoogleAnalytics.Ins.GameContinue();
        MyUmengManager.Ins.ADContinue();
        MyUmengManager.Ins.GameContinue();
        Archive.HasWatchReborn = true;
    }

    public void OneUPClick() {
        // divCoin is the negated price, so FUNC_GetCoin deducts coins; at CoinRebornCount 2 it
        // takes 80. The count rises after the charge, so the next price goes up until it caps at
        // 200.
        int divCoin = Mathf.Min(Archive.CoinRebornCount, 5) * -40;
        CoinData.Ins.FUNC_GetCoin(divCoin);
        Archive.CoinRebornCount++;

        GameProcess.Ins.Reborn();
        MyGoogleAnalytics.Ins.CoinContinue();
        MyGoogleAnalytics.Ins.GameContinue();
        MyUmengManager.Ins.CoinContinue();
        MyUmengManager.Ins.GameContinue();
        // Negating divCoin again turns the deduction back into the positive amount spent.
        MyUmengManager.Ins.ContinueWithCoins(-divCoin);
        Archive.HasWatchReborn = true;

        ClickSound.ButtonClickPlay();
    }
}
