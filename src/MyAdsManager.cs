using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	public static MyAdsManager Ins = null;

	private InterstitialAd interstitial;
	private BannerView bannerView;
	private RewardBasedVideoAd rewardBasedVideo;
    private int showAdPoint;
    private bool hasInterstitial;
    private bool hasRewardedVideo;

    bool testMode = false;
    bool testAds = false;
    private bool autocache = true;

    //Unity ads
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    string iosGameId = "YOUR_IOS_GAME_ID";
    string placementId = "rewardedVideo";

    string testIUnitId = "YOUR_TEST_INTERSTITIAL_UNIT_ID";
    string testBUnitId = "YOUR_TEST_BANNER_UNIT_ID";
	void Awake(){
		if(Ins != null){
			Destroy(gameObject);
            return;
        }
        Ins = this;
		DontDestroyOnLoad(this);

        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener("AdsManager");
    }


    void Start(){
        showAdPoint = 2;
        if (Archive.BestScore > 0)
        {
            Chartboost.setAutoCacheAds(autocache);
            Chartboost.cacheInterstitial(CBLocation.Default);
            RequestInterstitial();
            AppLovin.PreloadInterstitial();
        }
        InitUnityAds();
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        AppLovin.LoadRewardedInterstitial();
    }

    public void InitUnityAds()
    {
        string gameId = null;
#if UNITY_ANDROID
        gameId = androidGameId;
#elif UNITY_IOS
        gameId = iosGameId;
#endif
        if (Advertisement.isSupported)
        {
            if (!Advertisement.isInitialized)
                Advertisement.Initialize(gameId, testMode);
        }
    }

    void RequestInterstitial(){
		string adUnitId = "YOUR_INTERSTITIAL_UNIT_ID";
        if (testAds)
        {
            adUnitId = testIUnitId;
        }

        interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);
	}

	public void ShowInterstitialAD(int point, int resetPoint){
        if (Archive.IsBuyInterstitialClean)
        {
            return;
        }
        showAdPoint += point;
        if (showAdPoint >= 5) {
			int roll = Random.Range(0, 100);
			if(roll < 10){
				if(Chartboost.hasInterstitial (CBLocation.Default)){
					Chartboost.showInterstitial(CBLocation.Default);
					showAdPoint = resetPoint;
				}else if(interstitial != null && interstitial.IsLoaded()){
					interstitial.Show ();
					RequestInterstitial();
					showAdPoint = resetPoint;
				}else if(AppLovin.HasPreloadedInterstitial ()){
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
					showAdPoint = resetPoint;
				}
			}else{
				if(interstitial != null && interstitial.IsLoaded()){
					interstitial.Show ();
					RequestInterstitial();
					showAdPoint = resetPoint;
				}else if(Chartboost.hasInterstitial (CBLocation.Default)){
					Chartboost.showInterstitial(CBLocation.Default);
					showAdPoint = resetPoint;
				}else if(AppLovin.HasPreloadedInterstitial ()){
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
					showAdPoint = resetPoint;
				}
			}
		}
	}

    public bool HasCacheVideo(){
		return Chartboost.hasRewardedVideo (CBLocation.Default) || (Advertisement.isInitialized && Advertisement.IsReady(placementId)) || AppLovin.IsIncentInterstitialReady();
	}

    public void ShowRewardVideo()
    {

        if (Advertisement.isInitialized && Advertisement.IsReady(placementId))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placementId, options);
            if (showAdPoint > 0)
            {
                showAdPoint--;
            }
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            if (showAdPoint > 0)
            {
                showAdPoint--;
            }
        }
        else if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
            if (showAdPoint > 0)
            {
                showAdPoint--;
            }
        }
    }

	public bool HasMoreGames(){
		return false;
	}
	
	public void ShowMoreGames(){
		if(HasMoreGames()){
			Chartboost.showMoreApps (CBLocation.Default);
            if (showAdPoint > 0)
            {
                showAdPoint--;
            }
        }
	}

	public bool HasInPlay(){
		return Chartboost.hasInPlay (CBLocation.Default);
	}

	void didCompleteRewardedVideo(CBLocation location, int reward){
        FinishedVideo();
    }

    void onAppLovinEventReceived(string ev)
    {
        if(ev.Contains("REWARDAPPROVED"))
        {
            FinishedVideo();
            AppLovin.LoadRewardedInterstitial();
        }
    }

    public void RequestBanner(){
		string adUnitId = "YOUR_BANNER_UNIT_ID";
        if (testAds)
        {
            adUnitId = testBUnitId;
        }
        bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Top);
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
	    AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd (request);
	}

	public void HandleAdLoaded(object sender, System.EventArgs args){
        if (Application.loadedLevelName == "menu")
        {
            bannerView.Show();
        }
	}
	
	public void DestoryBanner(){
	}

	void RequestRewardBasedVideo(){
		string adUnitId = "YOUR_REWARDED_VIDEO_UNIT_ID";
		rewardBasedVideo.LoadAd (new AdRequest.Builder().Build (), adUnitId);
	}

	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		FinishedVideo();
	}

	void OnEnable(){
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	
	void OnDisable(){
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FinishedVideo();
                Debug.Log("Video completed.");
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    void FinishedVideo()
    {
        //这种情况是广告视频增加coin
        if (ADSManager.ADCallBackFlag == "ADcoins")
        {
            ADSManager.ADCallBackFlag = string.Empty;
            CoinData.Ins.FUNC_GetCoin(100);
            PlayCoinSound();
            Invoke("PlayCoinSound", 0.1f);
            Invoke("PlayCoinSound", 0.2f);
            Invoke("PlayCoinSound", 0.3f);
            Invoke("PlayCoinSound", 0.4f);
            MyUmengManager.Ins.ClickADCoins();
            if (!HasCacheVideo())
            {
                EntryGiftButton.Ins.m_ADCoins.SetActive(false);
            }
            return;
        }

        //为上述条件不成立的情况就是复活或者双倍金币了
        DoubleCoins.Ins.ADOver();
        ContinueCanvas.Ins.ADOver();
    }

    void PlayCoinSound ()
	{
		PowerReleaseCoinRagePool.PlaySound ();
	}

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            ShowInterstitialAD(1, 0);
        }
    }
}
