// Stand-in for the Chartboost ads SDK: cached interstitials and rewarded videos per location; a
// rewarded video, shown, raises didCompleteRewardedVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string m_Name;
        CBLocation(string name) { m_Name = name; }
        public static CBLocation Default = new CBLocation("Default");
        public override string ToString() { return m_Name; }
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> s_Interstitials = new HashSet<CBLocation>(), s_Videos = new HashSet<CBLocation>();
        static bool s_AutoCache;
        public static int InterstitialsShown;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void setAutoCacheAds(bool autoCache) { s_AutoCache = autoCache; }
        /// <summary>
        /// Caching succeeds at once here, while the real SDK fetches the ad over the network and
        /// can fail.
        /// </summary>
        public static void cacheInterstitial(CBLocation l) { s_Interstitials.Add(l); }
        public static void cacheRewardedVideo(CBLocation l) { s_Videos.Add(l); }
        public static bool hasInterstitial(CBLocation l) { return s_Interstitials.Contains(l); }
        public static bool hasRewardedVideo(CBLocation l) { return s_Videos.Contains(l); }
        public static bool hasInPlay(CBLocation l) { return false; }
        public static void showMoreApps(CBLocation l) { Debug.Log("Chartboost more apps " + l); }
        public static void showInterstitial(CBLocation l)
        {
            if (!s_Interstitials.Contains(l)) return;
            InterstitialsShown++;
            Debug.Log("Chartboost interstitial " + l);
            if (!s_AutoCache) s_Interstitials.Remove(l);
        }
        public static void showRewardedVideo(CBLocation l)
        {
            if (!s_Videos.Contains(l)) return;
            if (!s_AutoCache) s_Videos.Remove(l);
            // Completion fires at once with reward 1 and no video played, unlike the real SDK,
            // where the user watches first.
            if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(l, 1);
        }
    }
}
