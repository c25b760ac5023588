// Stand-in for the AppLovin ads SDK: preloaded interstitials and rewarded interstitials; a
// rewarded one, shown, sends "REWARDAPPROVEDINFO" to the listener object's onAppLovinEventReceived.
using UnityEngine;

public static class AppLovin
{
    static bool s_Init, s_Interstitial, s_Rewarded;
    static string s_Listener;
    public static int InterstitialsShown;

    public static void InitializeSdk() { s_Init = true; }
    public static void SetUnityAdListener(string gameObjectName) { s_Listener = gameObjectName; }
    /// <summary>
    /// Loading finishes at once after initialising and never fails, unlike the real SDK, which
    /// loads over the network.
    /// </summary>
    public static void PreloadInterstitial() { s_Interstitial = s_Init; }
    public static bool HasPreloadedInterstitial() { return s_Interstitial; }
    public static void ShowInterstitial()
    {
        if (!s_Interstitial) return;
        s_Interstitial = false;
        InterstitialsShown++;
        Debug.Log("AppLovin interstitial");
    }
    public static void LoadRewardedInterstitial() { s_Rewarded = s_Init; }
    public static bool IsIncentInterstitialReady() { return s_Rewarded; }
    public static void ShowRewardedInterstitial()
    {
        if (!s_Rewarded) return;
        s_Rewarded = false;
        GameObject listener = s_Listener == null ? null : GameObject.Find(s_Listener);
        if (listener != null) listener.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
    }
}
