/*
 * Pays out a coin amount gradually. Rage stores the total, and each frame Update moves a slice of
 * what is left into CoinData, emits one coin from the pool and shows the amount paid so far.
 */
using UnityEngine;
using NortaLix;

public class CoinRage : MyBehavier {
    private int s_LastRoundCoinGet;
    private int s_CoinCount;

    [SerializeField]
    private PowerReleaseCoinRage m_CoinPool;
    [SerializeField]
    private DoubleCoinsRageText m_DoubleCoinsRageText;

    public static CoinRage Ins = null;
    void Awake() {
        Ins = this;
    }

    public void Rage(int coinsCount) {
        s_CoinCount = coinsCount;
        s_LastRoundCoinGet = coinsCount;
    }
    void Update() {
        if (s_LastRoundCoinGet > 0) {
            // The slice is 10% of what remains, truncated, at least 1 and never more than remains.
            // With 25 left, 2.5 truncates to 2; with 5 left, 0 is raised to 1.
            int coinCount = Mathf.Max(1, (int)(s_LastRoundCoinGet * 0.1f));
            coinCount = Mathf.Min(s_LastRoundCoinGet, coinCount);
            s_LastRoundCoinGet -= coinCount;
            CoinData.Ins.FUNC_GetCoin(coinCount);
            m_CoinPool.EmitCoin(1);
            m_DoubleCoinsRageText.FlushText((s_CoinCount - s_LastRoundCoinGet).ToString());
        }
    }
}
