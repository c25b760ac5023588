// Stand-in for AdMob (GoogleMobileAds.Api): an interstitial is loaded once requested and, shown,
// is logged; a banner raises OnAdLoaded when loaded; a rewarded video reports its reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }
    public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }
    public enum AdPosition { Top, Bottom }
    public class Reward : EventArgs { public string Type; public double Amount; }

    public class InterstitialAd
    {
        readonly string m_UnitId;
        bool m_Loaded;
        public static int Shown;
        public InterstitialAd(string adUnitId) { m_UnitId = adUnitId; }
        public void LoadAd(AdRequest request) { m_Loaded = request != null; }
        public bool IsLoaded() { return m_Loaded; }
        public void Show() { if (!m_Loaded) return; m_Loaded = false; Shown++; Debug.Log("AdMob interstitial " + m_UnitId); }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public bool Visible { get; private set; }
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        /// <summary>
        /// OnAdLoaded fires at once, inside LoadAd, and never fails, while AdMob raises it later,
        /// after loading over the network.
        /// </summary>
        public void LoadAd(AdRequest request) { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); }
        public void Show() { Visible = true; }
    }

    public class RewardBasedVideoAd
    {
        public event EventHandler<Reward> OnAdRewarded;
        bool m_Loaded;
        public void LoadAd(AdRequest request, string adUnitId) { m_Loaded = true; }
        public bool IsLoaded() { return m_Loaded; }
        /// <summary>
        /// The reward, always 1 coins, comes at once with no video watched, unlike AdMob.
        /// </summary>
        public void Show() { if (!m_Loaded) return; m_Loaded = false; if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 }); }
    }
}
