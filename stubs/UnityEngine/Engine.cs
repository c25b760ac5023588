// Stand-in for the Unity engine's player loop. The host (the start in example/, or a test)
// registers how each scene is built, loads one, and runs frames; this class runs the scripts'
// messages in Unity's order: a scene's Awake/OnEnable before any Start, Start before the first
// Update, then Update, Invoke, LateUpdate, OnGUI, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation { public string Method; public float Due, Repeat; }

        internal static List<GameObject> s_Objects = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        internal static bool s_Loading;
        static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static string s_PendingLevel;

        /// <summary>The scene now loaded, and how many loads there have been.</summary>
        public static string LoadedScene { get; private set; }
        public static int Loads { get; private set; }
        /// <summary>Set by tests: an exception in a script's message is thrown instead of logged.</summary>
        public static bool ThrowExceptions;

        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
        /// <summary>Every object of the scene, active or not, and those kept across loads.</summary>
        public static IEnumerable<GameObject> AllObjects { get { return s_Objects.ToArray(); } }

        /// <summary>Turns a built object into a prefab: an asset outside the scene that Instantiate clones.</summary>
        public static T MakePrefab<T>(T obj) where T : Object
        {
            GameObject g = obj as GameObject ?? (obj as Component).gameObject;
            g.m_IsAsset = true;
            Walk(g, x => s_Objects.Remove(x));
            return obj;
        }

        /// <summary>Loads a scene at once: the old one's objects (but DontDestroyOnLoad ones) go, the new one is built and woken.</summary>
        public static void LoadScene(string name)
        {
            if (!s_Scenes.ContainsKey(name)) throw new ArgumentException("no scene " + name);
            foreach (GameObject g in s_Objects.ToArray())
                if (g.transform.parent == null && !g.m_DontDestroy) DestroyNow(g);
            s_PendingDestroy.RemoveAll(p => p.Key == null);
            LoadedScene = name;
            Loads++;
            int first = s_Objects.Count;
            s_Loading = true;
            try { s_Scenes[name](); }
            finally { s_Loading = false; }
            foreach (GameObject g in s_Objects.Skip(first).ToArray())
                foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToArray())
                    if (!b.m_Awoken && g.activeInHierarchy) Wake(b);
        }

        /// <summary>Runs one frame of dt seconds (unscaled).</summary>
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            foreach (MonoBehaviour b in Live()) if (!b.m_Started && IsLive(b)) { b.m_Started = true; Send(b, "Start"); }
            // Physics advances once per frame by the frame's scaled delta, whereas Unity steps it
            // at fixed intervals, zero or several times a frame, before Update.
            Physics.Step(Time.deltaTime);
            // Scripts made after this point have not started, so they get none of these messages
            // this frame: one list serves Update, LateUpdate and OnGUI.
            MonoBehaviour[] started = Live().Where(b => b.m_Started).ToArray();
            foreach (MonoBehaviour b in started) if (IsLive(b)) Send(b, "Update");
            RunInvokes();
            foreach (MonoBehaviour b in started) if (IsLive(b)) Send(b, "LateUpdate");
            // OnGUI is sent once per frame, whereas Unity may call it several times a frame, once
            // for each GUI event such as layout and repaint.
            foreach (MonoBehaviour b in started) if (IsLive(b)) Send(b, "OnGUI");
            foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
                if (p.Value <= Time.time) { s_PendingDestroy.Remove(p); DestroyNow(p.Key); }
            Input.EndFrame();
            if (s_PendingLevel != null) { string level = s_PendingLevel; s_PendingLevel = null; LoadScene(level); }
        }

        /// <summary>Sends a message to every live script, as the engine does for application events.</summary>
        public static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour b in Live()) if (IsLive(b)) Send(b, message, arg);
        }

        /// <summary>Runs frames of dt until the given seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        static void RunInvokes()
        {
            foreach (GameObject g in s_Objects.ToArray())
                foreach (MonoBehaviour b in g.m_Components.OfType<MonoBehaviour>().ToArray())
                    foreach (Invocation i in b.m_Invokes.ToArray())
                    {
                        if (i.Due > Time.time || b.m_Destroyed || !b.m_Invokes.Contains(i)) continue;
                        if (i.Repeat > 0) i.Due += i.Repeat; else b.m_Invokes.Remove(i);
                        Send(b, i.Method);
                    }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return s_Objects.ToArray().SelectMany(g => g.m_Components.OfType<MonoBehaviour>().ToArray());
        }

        internal static bool IsLive(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.m_Awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Wake(MonoBehaviour b)
        {
            b.m_Awoken = true;
            Send(b, "Awake");
            if (b.enabled && !b.m_Destroyed) Send(b, "OnEnable");
        }

        internal static List<MonoBehaviour> ActiveBehaviours(GameObject root)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            Walk(root, g => { if (g.activeInHierarchy) list.AddRange(g.m_Components.OfType<MonoBehaviour>()); });
            return list;
        }

        internal static void ActivationChanged(List<MonoBehaviour> before, List<MonoBehaviour> after)
        {
            if (s_Loading) return;
            foreach (MonoBehaviour b in after)
                if (!before.Contains(b) && !b.m_Destroyed)
                {
                    if (!b.m_Awoken) Wake(b);
                    else if (b.enabled) Send(b, "OnEnable");
                }
            foreach (MonoBehaviour b in before)
                if (!after.Contains(b) && b.m_Awoken && b.enabled && !b.m_Destroyed) Send(b, "OnDisable");
        }

        internal static void Walk(GameObject g, Action<GameObject> action)
        {
            action(g);
            foreach (Transform c in g.transform.m_Children.ToArray()) Walk(c.gameObject, action);
        }

        /// <summary>Calls a message by name on the most derived class that declares it, public or not.</summary>
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(b.GetType(), name);
            MethodInfo m;
            if (!s_Messages.TryGetValue(key, out m))
            {
                for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                s_Messages[key] = m;
            }
            if (m == null) return;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            if (ThrowExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
            Debug.LogException(e);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                foreach (Transform c in g.transform.m_Children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in g.m_Components.ToArray()) DestroyComponent(c);
                g.m_Destroyed = true;
                g.transform.m_Destroyed = true;
                if (g.transform.m_Parent != null) g.transform.m_Parent.m_Children.Remove(g.transform);
                s_Objects.Remove(g);
                return;
            }
            if (o is Component && !(o is Transform)) { DestroyComponent((Component)o); ((Component)o).gameObject.m_Components.Remove((Component)o); }
            else o.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Transform) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_Awoken)
            {
                if (IsLive(b)) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            c.m_Destroyed = true;
            if (b != null) b.m_Invokes.Clear();
        }

        #region Instantiate
        internal static Object Clone(Object original, Transform parent, Action<Transform> place = null)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool loading = s_Loading;
            s_Loading = true;
            GameObject root;
            try { root = CloneTree(src, map); }
            finally { s_Loading = loading; }
            foreach (KeyValuePair<object, object> p in map.ToArray())
                if (p.Key is Component) CopyFields(p.Key, p.Value, p.Key.GetType(), map);
            root.name = src.name + "(Clone)";
            root.transform.SetParent(parent, false);
            if (place != null) place(root.transform);
            if (!s_Loading)
                foreach (MonoBehaviour b in ActiveBehaviours(root)) if (!b.m_Awoken && !b.m_Destroyed) Wake(b);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, src.transform.GetType());
            dst.layer = src.layer; dst.tag = src.tag; dst.m_Active = src.m_Active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.m_Components)
                if (!(c is Transform) && !c.m_Destroyed)
                {
                    Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                    d.m_GameObject = dst;
                    dst.m_Components.Add(d);
                    map[c] = d;
                }
            foreach (Transform child in src.transform.m_Children)
                ((GameObject)CloneTree(child.gameObject, map)).transform.SetParent(dst.transform, false);
            return dst;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    // Readonly fields pass this filter and are copied into the clone, whereas
                    // Unity's serializer, which Instantiate uses, skips them.
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            Type t = v.GetType();
            // A delegate in a copied field is carried into the clone, with its targets moved to
            // the cloned objects, whereas Unity does not serialize delegate fields, so its clone
            // keeps only what the field's initializer gives.
            if (v is Delegate)
                return Delegate.Combine(((Delegate)v).GetInvocationList().Select(d =>
                    d.Target != null && map.TryGetValue(d.Target, out m) ? Delegate.CreateDelegate(d.GetType(), m, d.Method) : d).ToArray());
            if (t.IsArray)
            {
                Array a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList && t.IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v) l.Add(Remap(o, map));
                return l;
            }
            if (t.IsClass && t != typeof(string) && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object c = Activator.CreateInstance(t);
                CopyFields(v, c, t, map);
                return c;
            }
            return v;
        }
        #endregion
    }
}
