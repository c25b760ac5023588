// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, Button, Toggle, InputField, ScrollRect,
// Shadow, Outline hold their values; nothing is drawn. A Button's onClick and a Toggle's
// onValueChanged run their listeners when the host clicks them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in m_Calls.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { m_Calls.Add(call); }
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in m_Calls.ToArray()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : MonoBehaviour
    {
        public static Material defaultGraphicMaterial = new Material { name = "Default UI Material" };
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        /// <summary>A plain measure: half the font size per character.</summary>
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>What a tap on the button does: nothing unless it is active and interactable.</summary>
        public void Press() { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;
        public bool isOn
        {
            get { return m_IsOn; }
            set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
        }
        public void Press() { if (interactable && isActiveAndEnabled) isOn = !isOn; }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
        public RectTransform content;
    }

    public class Shadow : MonoBehaviour
    {
        public Vector2 effectDistance = new Vector2(1, -1);
    }

    public class Outline : Shadow { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Stand-in for Unity's Social API (Game Center / Google Play Games): sign-in succeeds, scores
    /// are kept in memory per leaderboard, and showing the leaderboard logs it.
    /// </summary>
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public string id { get { return authenticated ? "local-player" : "0"; } }
            public void Authenticate(Action<bool> callback) { authenticated = true; if (callback != null) callback(true); }
        }
        static LocalUser s_User = new LocalUser();
        /// <summary>The scores reported, per leaderboard id, in order.</summary>
        public static Dictionary<string, List<long>> Scores = new Dictionary<string, List<long>>();
        public static int LeaderboardShown;

        public static ILocalUser localUser { get { return s_User; } }
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = s_User.authenticated;
            if (ok)
            {
                if (!Scores.ContainsKey(board)) Scores[board] = new List<long>();
                Scores[board].Add(score);
            }
            Debug.Log("Score " + score + " reported to " + board + (ok ? "" : ": not signed in"));
            if (callback != null) callback(ok);
        }
        public static void ShowLeaderboardUI() { LeaderboardShown++; Debug.Log("Leaderboard shown"); }
    }
}
