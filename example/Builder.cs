// Builds scene objects as a scene file would: named objects with components and their serialized
// fields set. What a scene leaves unset is filled plainly, as the scripts read it: another object's
// component of that type, or a child object carrying it, or a blank placeholder for art.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// Static helpers that the scene builders import with using static: Obj makes objects, Set and
    /// Get reach fields by name, and Fill completes whatever the builders left unset.
    /// </summary>
    public static class Builder
    {
        /// <summary>
        /// DeclaredOnly shows each GetField only the fields one class declares itself, so Set, Get
        /// and Fill climb BaseType by hand to reach a base class's private fields.
        /// </summary>
        const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Type[] UI_TYPES = { typeof(Graphic), typeof(Selectable), typeof(RectTransform), typeof(ScrollRect), typeof(Shadow) };

        public static GameObject Obj(string name, Transform parent = null, params Type[] components)
        {
            Type[] needs;
            // An object is UI when a requested component matches UI_TYPES, when a requested type's
            // NEEDS entry lists RectTransform, or when the parent is a RectTransform; the last
            // case turns every plain object put under the canvas into a UI object too.
            bool ui = components.Any(c => UI_TYPES.Any(u => u.IsAssignableFrom(c)) || (NEEDS.TryGetValue(c.Name, out needs) && needs.Contains(typeof(RectTransform)))) || (parent is RectTransform);
            GameObject g = new GameObject(name, ui ? new[] { typeof(RectTransform) }.Concat(components).ToArray() : components);
            // With false the object keeps its local values, so it sits at its parent's origin
            // until moved.
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        /// <summary>
        /// The position is set after parenting, so it is local to the parent; with no parent it is
        /// the world position.
        /// </summary>
        public static GameObject Obj(string name, Transform parent, Vector3 localPosition, params Type[] components)
        {
            GameObject g = Obj(name, parent, components);
            g.transform.localPosition = localPosition;
            return g;
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            return Obj(name, parent, typeof(T)).GetComponent<T>();
        }

        public static Text Label(string name, Transform parent, string text = "")
        {
            // Text derives from Graphic, so a label is always made as a UI object.
            Text t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        /// <summary>A button whose click runs the given script method, as a scene wires onClick.</summary>
        public static Button Button(string name, Transform parent, UnityAction onClick)
        {
            GameObject g = Obj(name, parent, typeof(Image), typeof(Button));
            // A null action leaves the button unwired, so a caller can add a script to the same
            // object first and wire the button to it afterwards.
            if (onClick != null) g.GetComponent<Button>().onClick.AddListener(onClick);
            return g.GetComponent<Button>();
        }

        /// <summary>Sets a serialized field, public or not, by name.</summary>
        public static T Set<T>(T target, string field, object value)
        {
            // Climbs from the runtime type, and the first class declaring the name wins. Returning
            // the target as T lets calls nest, as in Set(Set(box, "m_Index", i), "m_Line", line).
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, FIELDS);
                if (f != null) { f.SetValue(target, value); return target; }
            }
            // No class in the chain declares the field, so a misspelt name fails while the scene
            // is being built.
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static object Get(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, FIELDS);
                if (f != null) return f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Fills every serialized field still unset on the game's components below the roots.</summary>
        public static void Fill(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
            {
                // The true argument takes in inactive objects, so hidden panels are filled too;
                // each script starts at depth 0.
                foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true))
                    Fill(b, 0);
                // A source without a clip gets an empty AudioClip named after its object.
                foreach (AudioSource a in root.GetComponentsInChildren<AudioSource>(true))
                    if (a.clip == null) a.clip = new AudioClip { name = a.name };
            }
        }

        /// <summary>The components each script finds on its own object.</summary>
        static readonly Dictionary<string, Type[]> NEEDS = new Dictionary<string, Type[]>
        {
            { "PowerfulAttackLine", new[] { typeof(RectTransform), typeof(Image) } },
            { "PowerNode", new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(ParticleSystemRenderer) } },
            { "GroundManager", new[] { typeof(MeshFilter), typeof(MeshRenderer) } },
            { "PowerNodeBoom", new[] { typeof(ParticleSystem), typeof(ParticleSystemRenderer) } },
            { "PowerBarColor", new[] { typeof(MeshRenderer) } },
            { "GameOverBGManager", new[] { typeof(Image) } },
            { "ToyPanelCard", new[] { typeof(Image), typeof(Animator) } },
            { "BulletSelectButton", new[] { typeof(Image), typeof(Button) } },
            { "BuyPanelButton", new[] { typeof(Image), typeof(Button) } },
            { "CoinRebornButton", new[] { typeof(Image), typeof(Button) } },
            { "PowerReleaseCoinRage", new[] { typeof(ParticleSystem) } },
            { "SharePanelBackground", new[] { typeof(Image) } },
            { "PowerReleaseCoinNode", new[] { typeof(AudioSource) } },
        };

        /// <summary>
        /// First the object gets each component NEEDS lists for this class name and lacks;
        /// RectTransform is skipped because only Obj supplies it, at creation, and an added
        /// Rigidbody has gravity turned off.
        /// </summary>
        static void Fill(Component c, int depth)
        {
            Type[] needs;
            if (NEEDS.TryGetValue(c.GetType().Name, out needs))
                foreach (Type n in needs)
                    if (c.GetComponent(n) == null && n != typeof(RectTransform))
                    {
                        Component added = c.gameObject.AddComponent(n);
                        if (added is Rigidbody) ((Rigidbody)added).useGravity = false;
                    }
            // A panel's root (a GameObject field named ...Root) comes first, hidden, and holds what is made after it.
            Component parent = c;
            // The climb stops at the first class from Engine's assembly, so only the game's own
            // classes have their fields filled.
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(FIELDS).OrderBy(f => f.Name.EndsWith("Root") ? 0 : 1))
                {
                    // Only fields Unity would serialize qualify: public or SerializeField, and
                    // neither NonSerialized nor readonly.
                    if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    object v = f.GetValue(c);
                    if (v is GameObject && f.Name.EndsWith("Root")) parent = ((GameObject)v).transform;
                    // Objects are tested with Unity's own != operator, and empty arrays count as
                    // unset. Boxed numbers and structs are never null, so value fields are left
                    // alone.
                    if (v is Object ? (Object)v != null : v != null && !(v is Array && ((Array)v).Length == 0)) continue;
                    // The new value is named after the field minus m_, so m_LeftTimeText gives
                    // LeftTimeText.
                    object made = Make(f.FieldType, parent, f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name, depth);
                    if (made is GameObject && f.Name.EndsWith("Root"))
                    {
                        ((GameObject)made).SetActive(false);
                        parent = ((GameObject)made).transform;
                    }
                    if (made != null) f.SetValue(c, made);
                }
        }

        static object Make(Type type, Component owner, string name, int depth)
        {
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                if (e == typeof(Color)) return new[] { Color.white, Color.gray, Color.red, Color.yellow };
                if (!typeof(Object).IsAssignableFrom(e)) return null;
                // Pictures come one per skin; other lists have four entries.
                int count = e == typeof(Sprite) ? SoomlaMarketTools.BulletCount : 4;
                Array a = Array.CreateInstance(e, count);
                // Elements take their index as a suffix: a GameObject array field m_X gets the
                // children X0 to X3.
                for (int i = 0; i < count; i++) a.SetValue(Make(e, owner, name + i, depth), i);
                return a;
            }
            if (type == typeof(GameObject)) return Obj(name, owner.transform);
            if (type == typeof(Transform)) return Obj(name, owner.transform).transform;
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.Assembly != typeof(Engine).Assembly)
                {
                    // A component type from outside Engine's assembly is first looked for on the
                    // existing objects, and the first one found is shared instead of a new one
                    // being made.
                    Component found = Engine.AllObjects.Select(g => g.GetComponent(type)).FirstOrDefault(x => x != null);
                    // Beyond depth 3 even a null result is returned, which ends the chain of made
                    // scripts filling themselves one level deeper.
                    if (found != null || depth > 3) return found;
                }
                Component made = Obj(name, owner.transform, type).GetComponent(type);
                if (made is MeshRenderer) made.gameObject.AddComponent<MeshFilter>();
                if (made is MonoBehaviour) Fill(made, depth + 1);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object o = (Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            if (type == typeof(Texture2D)) return new Texture2D(4, 4);
            // Anything else, strings and numbers included, gives null, and the field keeps its
            // value.
            return null;
        }
    }
}
