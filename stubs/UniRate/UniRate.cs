// Stand-in for the UniRate rating plug-in: asking to rate is kept and logged.
using UnityEngine;

public class UniRate
{
    static UniRate s_Instance;
    public static UniRate Instance { get { return s_Instance ?? (s_Instance = new UniRate()); } }
    public int RateRequests;
    public void RateIfNetworkAvailable() { RateRequests++; Debug.Log("UniRate: rate the app"); }
}
