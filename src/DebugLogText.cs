/*
 * Publishes itself through the static Ins in Awake and replaces the shown text with each Log call.
 */
using UnityEngine;
using UnityEngine.UI;
using NortaLix;

public class DebugLogText : MyBehavier {

    public static DebugLogText Ins = null;
    void Awake() {
        Ins = this;
    }

    public void Log(string text) {
        m_Text.text = text;
    }
}
