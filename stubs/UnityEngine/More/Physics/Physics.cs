// Stands in for the engine's physics module (Collider and its shapes, Rigidbody, RaycastHit, Physics) and LayerMask:
// there is no physics world, so bodies keep what is set on them; a raycast tests the ray against each live, enabled
// collider on the mask's layers (a box in its own space, a sphere; a capsule is not hit), nearest first, and as in the
// engine a collider the ray starts inside is not hit. Layer names are the
// engine's built-in ones; other names get the free user layers (8-31) in the order they are first asked for, as a
// project's tag manager would list them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        int m_Mask;

        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] : "";
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (names)
            {
                int i = Array.IndexOf(names, layerName);
                if (i >= 0) return i;
                for (i = 8; i < 32; i++) if (names[i] == "") { names[i] = layerName; return i; }
                return -1;
            }
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        /// <summary>
        /// CapsuleCollider keeps this: a point at its transform, while Unity gives the capsule's
        /// world-space box.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!Hit(ray, out float distance, out Vector3 normal) || distance > maxDistance) return false;
            hitInfo = new RaycastHit { m_Collider = this, m_Point = ray.GetPoint(distance), m_Normal = normal, m_Distance = distance };
            return true;
        }
        /// <summary>Where the ray enters the shape, from outside it.</summary>
        internal virtual bool Hit(Ray ray, out float distance, out Vector3 normal) { distance = 0f; normal = default; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            // In the box's own space (the ray's parameter stays the world distance): the slabs of its three axes.
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center, d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2f, size.y / 2f, size.z / 2f };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-9f) { if (Mathf.Abs(os[i]) > half[i]) { distance = 0f; normal = default; return false; } continue; }
                float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                if (Mathf.Min(t1, t2) > enter) { enter = Mathf.Min(t1, t2); axis = i; }
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            distance = enter;
            var local = new Vector3(axis == 0 ? -Mathf.Sign(ds[0]) : 0f, axis == 1 ? -Mathf.Sign(ds[1]) : 0f, axis == 2 ? -Mathf.Sign(ds[2]) : 0f);
            normal = transform.TransformDirection(local);
            return enter >= 0f && enter <= exit;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// The radius is scaled by lossyScale.x alone, here and in Hit; Unity scales a sphere
        /// collider's radius by its largest absolute axis scale.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * 2f * radius * transform.lossyScale.x);
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(center), o = ray.origin - c;
            float r = radius * transform.lossyScale.x, b = Vector3.Dot(o, ray.direction), q = b * b - (Vector3.Dot(o, o) - r * r);
            distance = -b - Mathf.Sqrt(Mathf.Max(q, 0f));
            normal = (ray.GetPoint(distance) - c).normalized;
            return q >= 0f && distance >= 0f;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        // Forces change the velocity they would give over one fixed step; nothing integrates it.
        Vector3 Delta(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return force * Time.fixedDeltaTime / mass;
                case ForceMode.Acceleration: return force * Time.fixedDeltaTime;
                case ForceMode.Impulse: return force / mass;
                default: return force;
            }
        }
        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForceAtPosition(force, position, ForceMode.Force);
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            if (isKinematic) return;
            velocity += Delta(force, mode);
            // Torque changes angularVelocity through mass alone, while Unity divides it by the
            // body's inertia tensor.
            angularVelocity += Delta(Vector3.Cross(position - transform.position, force), mode);
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point, m_Normal;
        internal float m_Distance;

        public Collider collider => m_Collider;
        public Vector3 point { get => m_Point; set => m_Point = value; }
        public Vector3 normal { get => m_Normal; set => m_Normal = value; }
        public float distance { get => m_Distance; set => m_Distance = value; }
        public Transform transform => m_Collider ? m_Collider.transform : null;
        public Rigidbody rigidbody => m_Collider ? m_Collider.attachedRigidbody : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public const int IgnoreRaycastLayer = 4;

        /// <summary>The live, enabled colliders on the mask's layers that the ray enters within maxDistance, nearest first.</summary>
        static RaycastHit[] Hits(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            // No layer in the mask: nothing can be hit (the live objects are not walked).
            if (layerMask == 0) return hits.ToArray();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit hit, maxDistance)) hits.Add(hit);
            // Sorted nearest first, so RaycastAll and RaycastNonAlloc return ordered hits, and a
            // short results array keeps the nearest; Unity gives them in no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray) => Raycast(ray, out _);
        public static bool Raycast(Ray ray, float maxDistance) => Raycast(ray, out _, maxDistance);
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = Hits(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(new Ray(origin, direction));
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(new Ray(origin, direction), maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(new Ray(origin, direction), out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        public static RaycastHit[] RaycastAll(Ray ray) => RaycastAll(ray, float.PositiveInfinity);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => RaycastAll(ray, maxDistance, DefaultRaycastLayers);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => Hits(ray, maxDistance, layerMask);
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results) => RaycastNonAlloc(ray, results, float.PositiveInfinity);
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance) => RaycastNonAlloc(ray, results, maxDistance, DefaultRaycastLayers);
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask)
        {
            var hits = Hits(ray, maxDistance, layerMask);
            int n = Math.Min(hits.Length, results.Length);
            Array.Copy(hits, results, n);
            return n;
        }
    }
}
