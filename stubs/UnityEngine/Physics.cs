// Stand-in for the Unity engine's physics, plainly: a non-kinematic Rigidbody moves by its
// velocity (and its ConstantForce), carrying its children; BoxColliders are boxes along the axes;
// Raycast hits the nearest one on the masked layers; OnTriggerEnter fires once when two colliders
// begin to overlap and one of them is a trigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force, relativeForce;
    }

    public class Collider : Component
    {
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        /// <summary>The box in world space along the axes (rotation is left out).</summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            min = c - h; max = c + h;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        /// <summary>The project's layer names; the host may add its own.</summary>
        public static List<string> Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Box", "LineEnd" };
        public int value;
        public static int NameToLayer(string name) { return Names.IndexOf(name); }
        public static int GetMask(params string[] names) { return names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l)); }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = -5;
        static HashSet<Tuple<Collider, Collider>> s_Overlaps = new HashSet<Tuple<Collider, Collider>>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (BoxCollider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min, max;
                c.Bounds(out min, out max);
                float tmin = 0f, tmax = float.PositiveInfinity;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f) { miss = origin[i] < min[i] || origin[i] > max[i]; continue; }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                    miss = tmin > tmax;
                }
                if (miss || tmin > best) continue;
                best = tmin;
                // The normal here is just the reversed ray direction, not the normal of the face
                // that was hit as in Unity, and a box that holds the origin gives a hit at
                // distance 0, where Unity skips a collider the ray starts inside.
                hit = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin, normal = -d };
            }
            return hit.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        static List<BoxCollider> Colliders()
        {
            return Engine.s_Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
        }

        internal static void Step(float dt)
        {
            if (dt <= 0) return;
            foreach (Rigidbody r in Engine.s_Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToArray())
            {
                if (r.isKinematic) continue;
                ConstantForce f = r.GetComponent<ConstantForce>();
                Vector3 a = (f != null && f.enabled ? f.force + r.transform.rotation * f.relativeForce : Vector3.zero) / r.mass;
                if (r.useGravity) a += gravity;
                // Drag never slows velocity and angularVelocity never turns the body here, unlike
                // Unity, where both take effect.
                r.velocity += a * dt;
                r.transform.position += r.velocity * dt;
            }
            List<BoxCollider> all = Colliders();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            Vector3[] mins = new Vector3[all.Count], maxs = new Vector3[all.Count];
            for (int i = 0; i < all.Count; i++) all[i].Bounds(out mins[i], out maxs[i]);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (mins[i].x > maxs[j].x || mins[j].x > maxs[i].x || mins[i].y > maxs[j].y || mins[j].y > maxs[i].y || mins[i].z > maxs[j].z || mins[j].z > maxs[i].z) continue;
                    now.Add(Tuple.Create<Collider, Collider>(a, b));
                }
            // Only enter and exit messages are sent here; Unity also sends OnTriggerStay on each
            // step while the overlap lasts.
            foreach (Tuple<Collider, Collider> p in now)
                if (!s_Overlaps.Contains(p))
                {
                    Trigger(p.Item1, p.Item2, "OnTriggerEnter");
                    Trigger(p.Item2, p.Item1, "OnTriggerEnter");
                }
            foreach (Tuple<Collider, Collider> p in s_Overlaps)
                if (!now.Contains(p) && p.Item1 != null && p.Item2 != null)
                {
                    Trigger(p.Item1, p.Item2, "OnTriggerExit");
                    Trigger(p.Item2, p.Item1, "OnTriggerExit");
                }
            s_Overlaps = now;
        }

        static void Trigger(Collider self, Collider other, string message)
        {
            if (self == null || other == null || !self.gameObject.activeInHierarchy) return;
            foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour>().ToArray())
                if (Engine.IsLive(b)) Engine.Send(b, message, other);
        }
    }
}
