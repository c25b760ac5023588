// Stand-in for the Everyplay recording SDK: the recording state follows start, stop, pause and
// resume; ReadyForRecording is raised once a listener is added, since recording is supported here;
// metadata is kept and the sharing modal is logged.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
    public delegate void ReadyForRecordingDelegate(bool enabled);
    static ReadyForRecordingDelegate s_Ready;
    static bool s_Recording, s_Paused;
    public static Dictionary<string, object> Metadata = new Dictionary<string, object>();
    public static int SharingModalShown;

    public static event ReadyForRecordingDelegate ReadyForRecording
    {
        add { s_Ready += value; value(IsRecordingSupported()); }
        remove { s_Ready -= value; }
    }
    public static void SetDisableSingleCoreDevices(bool disable) { }
    public static bool IsRecordingSupported() { return true; }
    public static bool IsRecording() { return s_Recording; }
    public static bool IsPaused() { return s_Recording && s_Paused; }
    public static void StartRecording() { s_Recording = true; s_Paused = false; }
    public static void StopRecording() { s_Recording = false; s_Paused = false; }
    public static void PauseRecording() { if (s_Recording) s_Paused = true; }
    public static void ResumeRecording() { s_Paused = false; }
    public static void SetMetadata(string key, object value) { Metadata[key] = value; }
    public static void ShowSharingModal() { SharingModalShown++; Debug.Log("Everyplay sharing modal"); }
}
