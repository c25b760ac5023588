/*
 * Reports game and purchase events to a GoogleAnalyticsV4 component assigned in the inspector.
 * Each public method makes fixed calls. Awake keeps the first instance in Ins across scene loads
 * using the static HasInit flag, and OnDestroy on that instance sets Archive.HasTrackFirstLaunch.
 * Start sets enableAdId. Each purchase method logs a transaction, then an item, then a "Buy
 * event", all in USD at fixed prices.
 */
using UnityEngine;
using NortaLix;
using System;

/// <summary>
/// Kept as one copy across scenes; later copies remove themselves in Awake.
/// </summary>
public class MyGoogleAnalytics : MyBehavier {

	void Awake(){
		// HasInit is static, so it stays true once the first copy has run Awake; a later copy is
		// destroyed here before it can overwrite Ins.
		if (HasInit) {
			Destroy (gameObject);
			return;
		}
		Ins = this;
		DontDestroyOnLoad (gameObject);
		HasInit = true;
	}
	void OnDestroy(){
		// Only the live copy marks the first launch as tracked, so removing a duplicate does not
		// set it.
		if (Ins == this) {
			Archive.HasTrackFirstLaunch = true;
		}
	}

	void Start(){
		// m_GoogleAnalytics must be assigned in the inspector, because every method here uses it
		// without a null check.
		m_GoogleAnalytics.enableAdId = true;
	}

	/// <summary>
	/// Set only by the first copy in Awake, so callers reach the kept logger through this field.
	/// </summary>
	public static MyGoogleAnalytics Ins=null;
	[SerializeField]
	GoogleAnalyticsV4 m_GoogleAnalytics;
	
	static bool HasInit;

	/// <summary>
	/// Each of these event methods sends one event under the "Game event" category with value 1.
	/// The action and label are fixed strings, so the count of calls is the only data reported.
	/// </summary>
	public void GameStart(){
		m_GoogleAnalytics.LogEvent ("Game event", "Game start", "Game start", 1);
	}
	public void GameContinue(){
		m_GoogleAnalytics.LogEvent ("Game event", "Game continue", "Continue with coin and ads", 1);
	}
	public void CoinContinue(){
		m_GoogleAnalytics.LogEvent ("Game event", "Coin Continue", "Coin continue", 1);
	}
	public void ADContinue(){
		m_GoogleAnalytics.LogEvent ("Game event", "AD Continue", "AD continue", 1);
	}
	public void StorePanelShow(){
		m_GoogleAnalytics.LogEvent ("Game event", "Store show", "store show", 1);
	}
	public void BulletSelectShow(){
		m_GoogleAnalytics.LogEvent ("Game event", "Bullet select panel show", "Bullet select panel show", 1);
	}
	public void ShowDoubleCoins(){
		m_GoogleAnalytics.LogEvent ("Game event", "Show double coins", "Show double coins", 1);
	}
	public void ClickDoubleCoins(){
		m_GoogleAnalytics.LogEvent ("Game event", "Click double coins", "Click double coins", 1);
	}
	public void ShowNativeSharePanel(){
		m_GoogleAnalytics.LogEvent ("Game event", "NativeShare - Show native share panel", "NativeShare - Show native share panel", 1);
	}
	public void ShareImageThroughNativeShare(){
		m_GoogleAnalytics.LogEvent ("Game event", "NativeShare - Share image", "NativeShare - Share image", 1);
	}

	/// <summary>
	/// Writes the score to the log only; nothing is sent to analytics.
	/// </summary>
	public void ReportScore(int score){
		// DateTime.Now is local time, formatted by the current culture. The result looks like
		// {"time":"...","score":"120"}, with the score quoted as a string.
		Debug.Log("{\"time\":\""+DateTime.Now+"\",\"score\":\""+score.ToString()+"\"}");
	}
	
#region feature analytic
	/// <summary>
	/// Prices are fixed USD amounts used only for reporting, not what the store charged; an index
	/// outside 1 to 4 logs nothing.
	/// </summary>
	public void CoinPackageBuy(int index){
		string currency = "USD";
		// Case 1 uses this starting value; the other cases overwrite it before logging.
		float localPrice = 0.99f;
		switch (index) {
		case 1:
			m_GoogleAnalytics.LogTransaction("CoinTrans_001","400Coins",localPrice,0,0,currency);
			m_GoogleAnalytics.LogItem("CoinItem_001","400Coins","400Coins","VirtualCurrency",localPrice,1,currency);
			// The label is the currency code joined to the price, so case 1 gives "USD0.99".
			// float.ToString follows the current culture, so a comma-decimal locale gives
			// "USD0,99".
			m_GoogleAnalytics.LogEvent ("Buy event", "Buy 400 coins", currency+localPrice.ToString(), 1);
			break;
		case 2:
			localPrice = 1.99f;
			m_GoogleAnalytics.LogTransaction("CoinTrans_002","900Coins",localPrice,0,0,currency);
			m_GoogleAnalytics.LogItem("CoinItem_002","900Coins","900Coins","VirtualCurrency",localPrice,1,currency);
			m_GoogleAnalytics.LogEvent ("Buy event", "Buy 900 coins", currency+localPrice.ToString(), 1);
			break;
		case 3:
			localPrice = 3.99f;
			m_GoogleAnalytics.LogTransaction("CoinTrans_003","2000Coins",localPrice,0,0,currency);
			m_GoogleAnalytics.LogItem("CoinItem_003","2000Coins","2000Coins","VirtualCurrency",localPrice,1,currency);
			m_GoogleAnalytics.LogEvent ("Buy event", "Buy 2000 coins", currency+localPrice.ToString(), 1);
			break;
		case 4:
			localPrice = 7.99f;
			m_GoogleAnalytics.LogTransaction("CoinTrans_004","4500Coins",localPrice,0,0,currency);
			m_GoogleAnalytics.LogItem("CoinItem_004","4500Coins","4500Coins","VirtualCurrency",localPrice,1,currency);
			m_GoogleAnalytics.LogEvent ("Buy event", "Buy 4500 coins", currency+localPrice.ToString(), 1);
			break;
		}
	}
	/// <summary>
	/// Every bullet is reported at 0.99 whatever the index. The transaction, item and event all
	/// name the product id looked up for that index.
	/// </summary>
	public void BulletBuy(int index){
		string currency = "USD";
		float localPrice = 0.99f;
		// The id is built as "BulletTrans_00" plus the index, so 12 gives "BulletTrans_0012".
		m_GoogleAnalytics.LogTransaction ("BulletTrans_00"+index.ToString (), SoomlaMarketTools.GetBulletWithIndex(index).ProductId, localPrice, 0, 0, currency);
		m_GoogleAnalytics.LogItem ("BulletItem_00"+index.ToString (), SoomlaMarketTools.GetBulletWithIndex(index).ProductId, SoomlaMarketTools.GetBulletWithIndex(index).ProductId, "Bullet", localPrice, 1, currency);
		m_GoogleAnalytics.LogEvent ("Buy event", "Buy Bullet "+SoomlaMarketTools.GetBulletWithIndex(index).ProductId, currency+localPrice.ToString(), 1);
	}
	public void RemoveInterstitialBuy(){
		string currency = "USD";
		float localPrice = 0.99f;
		// These ids are constant, so repeated purchases of this item share one transaction id.
		m_GoogleAnalytics.LogTransaction ("RemoveInterstitialTrans", "RemoveInterstitial", localPrice, 0, 0, currency);
		m_GoogleAnalytics.LogItem ("RemoveInterstitialItem", "RemoveInterstitial", "RemoveInterstitial", "other", localPrice, 1, currency);
		m_GoogleAnalytics.LogEvent ("Buy event", "Buy remove interstitial", currency+localPrice.ToString(), 1);
	}
	public void EntryGiftBuy(){
		string currency = "USD";
		float localPrice = 0.99f;
		// As with the interstitial purchase, this uses the category "other" and a fixed id for
		// every purchase.
		m_GoogleAnalytics.LogTransaction ("EntryGiftTrans", "EntryGift", localPrice, 0, 0, currency);
		m_GoogleAnalytics.LogItem ("EntryGiftItem", "EntryGift", "EntryGift", "other", localPrice, 1, currency);
		m_GoogleAnalytics.LogEvent ("Buy event", "Buy entry gift", currency+localPrice.ToString(), 1);
	}
#endregion
}
