/*
 * Offers a bonus of coins for watching a rewarded video, then pays the bonus out. Show rolls the
 * bonus from last round's coin total and opens the panel. Update animates the panel height toward
 * its target, switches m_Root on or off and advances s_MainState. ADOver is subscribed to the ad
 * manager's video-end event and reacts only when the shared callback flag is "doublecoins". It
 * queues the bonus and closes the panel, and Update then credits the bonus in chunks each frame
 * with a coin effect and a running counter.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class DoubleCoins : MyBehavier
{

    #region define

    private const float PANEL_MAX_HEIGHT = 180;
    private const float PANEL_MIN_HEIGHT = 30;


    #endregion

    #region prop

    public static DoubleCoins Ins = null;
    /// <summary>
    /// Panel state: -1 before Start, 0 idle and hidden, 1 opening, 2 fully open, 3 closing after an
    /// open panel was hidden.
    /// </summary>
    private int s_MainState = -1;



    private int s_ExCoins = 0;
    /// <summary>
    /// Panel open fraction in 0..1, moved toward s_PanelScaleRatioTarget by Update.
    /// </summary>
    private float s_PanelScaleRatio = 0f;
    private float s_PanelScaleRatioTarget = 0f;

    /// <summary>
    /// Bonus coins still to be credited; set only when a watched ad completes.
    /// </summary>
    private int s_LastRoundCoinGet = 0;


    [SerializeField]
    private GameObject m_Root;
    [SerializeField]
    private RectTransform m_PanelRectTrans;
    [SerializeField]
    private PowerReleaseCoinRage m_CoinPool;
    [SerializeField]
    private Text m_DoubleCoinsText;
    [SerializeField]
    private Text m_LastCoinsText;
    [SerializeField]
    private DoubleCoinsRageText m_DoubleCoinsRageText;

    #endregion


    #region main

    void Awake()
    {
        Ins = this;

        // Removed again in OnDestroy; ADSManager.Ins must already exist when this Awake runs.
        ADSManager.Ins.OnVideoShowEnd+=ADOver;
    }
    void OnDestroy()
    {
        Ins = null;

        ADSManager.Ins.OnVideoShowEnd-=ADOver;
    }

    void Start()
    {
        s_MainState = 0;

        m_DoubleCoinsText.text = TextCenter.Ins.WatchAdFor+"\n"+TextCenter.Ins.ExCoin;
    }

    #endregion

    #region API

    public void Show()
    {
        // Ignored unless idle, so a call before Start (state -1) or while the panel is up does
        // nothing.
        if (s_MainState!=0)
            return;

        // Mode 3 gives 3 to 6 times last round's coins and other modes 1 to 1.5 times, truncated;
        // 100 coins gives 300–600 or 100–150.
        if (GameProcess.GameMode==3)
            s_ExCoins = (int)(GameProcess.Ins.LastRoundCoinGet*Random.Range(3f,6f));
        else
            s_ExCoins = (int)(GameProcess.Ins.LastRoundCoinGet*Random.Range(1f,1.5f));
        
        s_PanelScaleRatioTarget = 1;
        s_MainState = 1;

        MyGoogleAnalytics.Ins.ShowDoubleCoins();
        MyUmengManager.Ins.ShowDoubleCoins();


        m_LastCoinsText.text = s_ExCoins.ToString();
    }
    public void Hide()
    {
        s_PanelScaleRatioTarget = 0f;
        if (s_MainState==2)
            s_MainState = 3;

        GameProcess.Ins.GiftPanelClose(0);
    }

    #endregion

    #region Update

    void Update()
    {
        // The step is capped at the remaining distance, so the ratio lands exactly on the target
        // and this exact comparison ends the animation.
        if (s_PanelScaleRatio!=s_PanelScaleRatioTarget)
        {
            var vec=s_PanelScaleRatioTarget-s_PanelScaleRatio;
            vec=Mathf.Min(vec.Length(),5f*Time.deltaTime)*vec.Normal();
            s_PanelScaleRatio+=vec;

            // Opening uses exponent 3 and other states 0.5; at ratio 0.5 the height is
            // 30+150*0.125=48.75 while opening and about 136 otherwise.
            var targetY=Mathf.Lerp(PANEL_MIN_HEIGHT,PANEL_MAX_HEIGHT,Mathf.Pow(s_PanelScaleRatio,s_MainState==1?3f:0.5f));
            m_PanelRectTrans.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, targetY);
        }
        else if (s_PanelScaleRatio==1f && s_MainState==1)
        {
            // The panel becomes closable only here, once it is fully open.
            s_MainState = 2;
        }


        // Resetting to 0 once the panel is fully collapsed lets Show run again.
        if (s_PanelScaleRatio==0f && m_Root.activeSelf)
        {
            m_Root.SetActive(false);
            s_MainState = 0;
        }
        else if (s_PanelScaleRatio>0f && !m_Root.activeSelf)
        {
            m_Root.SetActive(true);
        }


        if (s_LastRoundCoinGet>0)
        {
            // Pays 10% of what remains, at least 1 and never more than remains; 150 pays 15 and
            // leaves 135, and below 20 it pays 1 per frame.
            int coinCount = Mathf.Max(1,(int)(s_LastRoundCoinGet*0.1f));
            coinCount=Mathf.Min(s_LastRoundCoinGet,coinCount);
            s_LastRoundCoinGet-=coinCount;

            CoinData.Ins.FUNC_GetCoin(coinCount);

            m_CoinPool.EmitCoin(1);

            // Shows the amount credited so far, which is s_ExCoins minus what remains.
            m_DoubleCoinsRageText.FlushText((s_ExCoins-s_LastRoundCoinGet).ToString());
        }
    }

    #endregion

    #region event

    public void CloseButtonClick()
    {
        // Only a fully open panel can be closed with this button.
        if (s_MainState!=2)
            return;

        Hide();
        ClickSound.ButtonClickPlay();
    }
    public void ShowADClick()
    {
        // Set before the video so that ADOver can tell this request apart from other ad callers.
        ADSManager.ADCallBackFlag = "doublecoins";
        MyAdsManager.Ins.ShowRewardVideo();

        MyGoogleAnalytics.Ins.ClickDoubleCoins();
        MyUmengManager.Ins.ClickDoubleCoins();

        ClickSound.ButtonClickPlay();
    }
    public void ADOver()
    {
        if (ADSManager.ADCallBackFlag != "doublecoins")
            return;

        // Update starts crediting these coins on the next frame.
        s_LastRoundCoinGet = s_ExCoins;
        Hide();

        Debug.Log(s_LastRoundCoinGet);
    }

    #endregion
}
