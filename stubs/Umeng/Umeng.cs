// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): takes the calls and logs them.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Calls are only recorded and logged here, while the real SDK sends them to the Umeng service.
    /// </summary>
    public class Analytics
    {
        /// <summary>Every call taken, as text, in order.</summary>
        public static List<string> Log = new List<string>();
        protected static void Take(string call) { Log.Add(call); Debug.Log("Umeng " + call); }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Take("Start " + channelId); }
        public static void Event(string eventId) { Take("Event " + eventId); }
        public static void Event(string eventId, Dictionary<string, string> attributes, int value)
        {
            Take("Event " + eventId + " " + string.Join(",", attributes) + " " + value);
        }
    }

    public class GA : Analytics
    {
        public enum PaySource { AppStore = 1, Paypal = 8 }
        public static void Pay(double cash, PaySource source, double coin) { Take("Pay " + cash + " " + source + " " + coin); }
        public static void Pay(double cash, PaySource source, string item, int amount, double price) { Take("Pay " + cash + " " + source + " " + item + " " + amount + " " + price); }
        public static void Buy(string item, int amount, double price) { Take("Buy " + item + " " + amount + " " + price); }
        public static void SetUserLevel(int level) { Take("UserLevel " + level); }
        public static void StartLevel(string level) { Take("StartLevel " + level); }
        public static void FinishLevel(string level) { Take("FinishLevel " + level); }
    }
}
