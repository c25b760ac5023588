/*
 * Sets up AppsFlyer with its keys and conversion-data callbacks, then passes it the store's
 * currency code and the platform user ID. The currency is sent only when it changes, and the ID
 * only once per session.
 */
using UnityEngine;

public static class AppsFlyerStartUp {
	private static bool _HasSetCustomerUserID = false;
	private static string _LastCurrencyCode = string.Empty;

	public static void Init () {
		AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID ("YOUR_APPSFLYER_APP_ID");
		AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks" , "didReceiveConversionData" , "didReceiveConversionDataWithError");
	}
	public static void SetCurrencyCodeAndCustomerUserID () {
		SetCurrencyCode ();
		SetCustomerUserID ();
	}
	public static void SetCurrencyCode () {
		string currencyCode = IAPDemo.Ins.CurrencyCode ();
		if (_LastCurrencyCode != currencyCode) {
			AppsFlyer.setCurrencyCode (currencyCode);
			_LastCurrencyCode = currencyCode;
		}
	}
	public static void SetCustomerUserID () {
		if (_HasSetCustomerUserID) return;
		// Returns without setting the flag while the user is unauthenticated, so a later call
		// tries again.
		if (!Social.localUser.authenticated) return;
		AppsFlyer.setCustomerUserID (Social.localUser.id);
		_HasSetCustomerUserID = true;
	}
}
