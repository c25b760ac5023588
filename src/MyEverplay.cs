/*
 * Lazily created singleton around the Everyplay recording plugin. Init runs at most once: it
 * subscribes to ReadyForRecording and disables single-core devices. IsReady turns true only when
 * that event reports enabled and the device supports recording. Starting and stopping a recording
 * also toggles MyEveryplayHudCamera. Stopping attaches the stored best score for the current mode
 * and opens the sharing dialog.
 */
using UnityEngine;
using System;

public class MyEverplay {
    
    private MyEverplay() {
        IsReady = false;
        this.s_HasInit = false;
    }

    private static MyEverplay _Ins = null;
    public static MyEverplay Ins {
        get {
            return _Ins ?? (_Ins = new MyEverplay());
        }
    }

    private bool s_HasInit;
    public void Init() {
        // Repeat calls return here, so the event handler is subscribed only once.
        if (this.s_HasInit) { return; }

        this.IsReady = false;
        this.s_HasInit = true;

        Debug.Log("############ everyplay init");
        Everyplay.ReadyForRecording += OnReadyForRecording;
        Everyplay.SetDisableSingleCoreDevices(true);
    }

    public bool IsReady {
        get;
        private set;
    }


    /// <summary>
    /// Only the first character after the prefix is parsed: "iPhone OS 9.3" yields 9, "iPhone OS
    /// 10.2" yields 1. TryParse writes 0 on failure, replacing the -1.
    /// </summary>
    private int iOSMajorVersion {
        get {
            int version = -1;
            string s = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
            int.TryParse(s.Substring(0, 1), out version);
            return version;
        }
    }

    private void OnReadyForRecording(bool enabled)
    {
        Debug.Log("############ " + enabled);
        Debug.Log("############ is support " + Everyplay.IsRecordingSupported());
        // A ready event with enabled false, or on a device without recording support, leaves
        // IsReady unchanged.
        if (enabled) {
            if (Everyplay.IsRecordingSupported()) {
                Debug.Log("Android recording enabled");
                IsReady = true;
            }
        }
        else {
            Debug.Log("recording ready triggered but enabled is false");
        }
    }

    public void StartRecording() {
        MyEveryplayHudCamera.Ins.Enable = true;
        Everyplay.StartRecording();
    }

    public void StopRecording() {
        MyEveryplayHudCamera.Ins.Enable = false;
        Everyplay.StopRecording();
        
        // Mode 3 uses NewModeBestScore and every other mode uses BestScore; the stored best is
        // sent, not the last round's score.
        Everyplay.SetMetadata("score", GameProcess.GameMode == 3 ? Archive.NewModeBestScore : Archive.BestScore);
        Everyplay.ShowSharingModal();
    }

    public void Pause() {
        // Pause acts only while recording and Resume only while paused, so calling either with no
        // recording in progress does nothing.
        if (Everyplay.IsRecording())
        {
            Everyplay.PauseRecording();
        }
    }

    public void Resume() {
        if (Everyplay.IsPaused())
        {
            Everyplay.ResumeRecording();
        }
    }
}
