// Stand-in for the Google Analytics v4 plug-in component: takes the calls and logs them.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public bool enableAdId;
    /// <summary>Every hit taken, as text, in order.</summary>
    public readonly List<string> Hits = new List<string>();
    void Take(string hit) { Hits.Add(hit); Debug.Log("GA " + hit); }

    public void LogEvent(string category, string action, string label, long value) { Take("Event " + category + "/" + action + "/" + label + "/" + value); }
    public void LogTransaction(string transId, string affiliation, double revenue, double tax, double shipping, string currencyCode)
    {
        Take("Transaction " + transId + " " + affiliation + " " + revenue + " " + currencyCode);
    }
    public void LogItem(string transId, string name, string sku, string category, double price, long quantity, string currencyCode)
    {
        Take("Item " + transId + " " + name + " " + sku + " " + category + " " + price + " " + quantity + " " + currencyCode);
    }
}
