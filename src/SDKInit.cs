/*
 * Starts third-party services once per app run. Awake calls AppsFlyerStartUp.Init, and Start
 * initializes the other managers in a fixed order, schedules two local notifications, and then
 * sets the static HasInit. A copy created after that, for example when the scene loads again,
 * finds HasInit set and destroys itself.
 */
using UnityEngine;
using System;

public class SDKInit : NortaLix.MyBehavier {
    /// <summary>
    /// Static, so it lasts for the whole run across scene loads; it is set only at the end of
    /// Start.
    /// </summary>
    static bool HasInit = false;

    void Awake()
    {
        if (HasInit)
        {
            Destroy(gameObject);
            return;
        }

        #region AppsFlyer

        Debug.Log("********************* AppsFlyerStartUp.Init(); ****************");

        // Any exception from the AppsFlyer setup is swallowed, so the rest of the initialization
        // still runs.
        try
        {
            AppsFlyerStartUp.Init();
        }
        catch
        {
        }

        #endregion 
    }

    void Start()
    {
        if (HasInit)
        {
            Destroy(gameObject);
            return;
        }

        Debug.Log("********************* MyEverplay.Ins.Init(); ****************");
        MyEverplay.Ins.Init();

        Debug.Log("********************* ADSManager.Ins.Init(); ****************");
        ADSManager.Ins.Init();

        Debug.Log("********************* IAPDemo.Ins.Init(); ****************");
        IAPDemo.Ins.Init();

        Debug.Log("********************* GameCenterManager.Ins.Init(); ****************");
        GameCenterManager.Ins.Init();

        Debug.Log("********************* SetNotification ****************");
        // 24 hours notification
        LocalNotification.SendNotification(1, new TimeSpan(24, 0, 0), "Brick Rage", TextCenter.Ins.Notification24);
        // 72 hours notification
        LocalNotification.SendNotification(2, new TimeSpan(72, 0, 0), "Brick Rage", TextCenter.Ins.Notification24);
        Debug.Log("********************* HasInit = true; ****************");
        // Set last: if any call above throws, HasInit stays false and a later instance repeats the
        // whole setup.
        HasInit = true;
    }
}
