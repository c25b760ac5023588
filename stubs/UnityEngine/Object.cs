// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour. Objects live in the current scene (see Engine.cs); a prefab is an asset that
// Instantiate clones, pointing references inside the clone at the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;
        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.m_Destroyed, bn = (object)b == null || b.m_Destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_Destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            Engine.s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Engine.Clone(original, parent, t => { t.position = position; t.rotation = rotation; });
        }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate<Object>(original, position, rotation, null);
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.s_Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => typeof(GameObject).IsAssignableFrom(type) ? new Object[] { g } : g.m_Components.Where(type.IsInstanceOfType).ToArray())
                .ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_Active = true, m_DontDestroy, m_IsAsset;
        [NonSerialized] internal Transform m_Transform;
        public int layer;
        public HideFlags hideFlags;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components.Any(c => typeof(RectTransform).IsAssignableFrom(c));
            m_Transform = (Transform)AddComponent(rect ? typeof(RectTransform) : typeof(Transform));
            Engine.s_Objects.Add(this);
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get { return m_Active && !m_Destroyed && !m_IsAsset && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            List<MonoBehaviour> before = Engine.ActiveBehaviours(this);
            m_Active = value;
            Engine.ActivationChanged(before, Engine.ActiveBehaviours(this));
        }

        public Component AddComponent(Type type)
        {
            // RequireComponent on the type is not read here, so no required components are added,
            // unlike Unity's AddComponent, which adds them first.
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy && !Engine.s_Loading) Engine.Wake((MonoBehaviour)c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Engine.Walk(this, g => { if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>()); });
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            // Parents are searched whether or not they are active here; Unity's
            // GetComponentInParent skips inactive GameObjects by default.
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public void SendMessage(string method, object value = null) { foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) if (Engine.IsLive(b)) Engine.Send(b, method, value); }

        public static GameObject Find(string name) { return Engine.s_Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return Engine.s_Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public void SendMessage(string method, object value = null) { m_GameObject.SendMessage(method, value); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                MonoBehaviour mb = this as MonoBehaviour;
                bool was = mb != null && Engine.IsLive(mb);
                m_Enabled = value;
                if (mb != null && mb.m_Awoken && was != Engine.IsLive(mb)) Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_Started;
        [NonSerialized] internal List<Engine.Invocation> m_Invokes = new List<Engine.Invocation>();

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_Invokes.Add(new Engine.Invocation { Method = methodName, Due = Time.time + time, Repeat = repeatRate });
        }
        public void CancelInvoke() { m_Invokes.Clear(); }
        public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.Method == methodName); }
        public bool IsInvoking(string methodName) { return m_Invokes.Any(i => i.Method == methodName); }
        public bool IsInvoking() { return m_Invokes.Count > 0; }

    }

    /// <summary>Kept for the scripts' coroutines; nothing here starts one.</summary>
    public sealed class WaitForSeconds
    {
        /// <summary>
        /// The delay is dropped here, while Unity's WaitForSeconds keeps it for the coroutine
        /// scheduler to wait on.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    /// <summary>
    /// These attribute constructors discard their arguments, whereas Unity's HeaderAttribute,
    /// RangeAttribute and TooltipAttribute keep them in public fields (header, min and max,
    /// tooltip).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string item) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
