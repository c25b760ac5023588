// Stand-in for the AppsFlyer attribution SDK: keeps what it is given and logs the calls.
using UnityEngine;

public static class AppsFlyer
{
    public static string DevKey, AppId, CurrencyCode, CustomerUserId;
    public static void init(string devKey) { DevKey = devKey; Debug.Log("AppsFlyer init"); }
    public static void setAppID(string appId) { AppId = appId; }
    public static void loadConversionData(string objectName, string callback, string errorCallback) { Debug.Log("AppsFlyer conversion data to " + objectName); }
    public static void setCurrencyCode(string code) { CurrencyCode = code; }
    public static void setCustomerUserID(string id) { CustomerUserId = id; }
}
