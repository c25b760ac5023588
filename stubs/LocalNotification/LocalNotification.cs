// Stand-in for the local notification plug-in: keeps the notifications it is given, by id, and logs them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public struct Note { public TimeSpan Delay; public string Title, Message; }
    public static Dictionary<int, Note> Scheduled = new Dictionary<int, Note>();
    public static void SendNotification(int id, TimeSpan delay, string title, string message)
    {
        Scheduled[id] = new Note { Delay = delay, Title = title, Message = message };
        Debug.Log("Notification " + id + " in " + delay + ": " + message);
    }
}
