// Stand-in for the game engine's physics (UnityEngine), plain: a rigidbody moves by its velocity
// each fixed step, overlapping colliders send trigger or collision messages, and rays hit the
// colliders' boxes (their transform's world bounds) or spheres. No solver, no bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
        public Transform transform => gameObject.transform;
    }

    public class Bounds
    {
        public Vector3 min, max;
        public Vector3 center => (min + max) * 0.5f;

        public static Bounds Around(Transform t)
        {
            var s = t.lossyScale;
            var half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            var p = t.position;
            return new Bounds { min = p - half, max = p + half };
        }

        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// The box is axis-aligned and ignores the transform's rotation, and a BoxCollider has no
        /// size or center of its own here; Unity's box collider turns with its transform and has
        /// both.
        /// </summary>
        public virtual Bounds bounds => Bounds.Around(transform);
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb && rb) return rb;
                return null;
            }
        }

        // Distance along the ray to this box, from outside it.
        internal virtual bool Raycast(Ray ray, out float distance, out Vector3 normal)
        {
            var b = bounds;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            normal = Vector3.zero;
            var n = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
                float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                var axisNormal = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tmin) { tmin = t1; n = d > 0 ? -axisNormal : axisNormal; }
                if (t2 < tmax) tmax = t2;
            }
            distance = tmin;
            normal = n;
            return tmin <= tmax && tmin >= 0;
        }

        // Direction from the other collider toward this one, for contact normals.
        internal virtual Vector3 NormalFrom(Collider other)
        {
            var d = bounds.center - other.bounds.center;
            d.z = 0;
            return d.sqrMagnitude > 1e-10f ? d.normalized : Vector3.up;
        }

        internal virtual bool Overlaps(Collider other) =>
            other is SphereCollider s ? s.Overlaps(this) : bounds.Intersects(other.bounds);
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        Vector3 Center => transform.position;
        /// <summary>
        /// Only the x and y scale count toward the radius here, while Unity scales a sphere
        /// collider's radius by the largest absolute scale of all three axes.
        /// </summary>
        float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }

        public override Bounds bounds
        {
            get { var r = WorldRadius; var half = new Vector3(r, r, r); return new Bounds { min = Center - half, max = Center + half }; }
        }

        internal override bool Raycast(Ray ray, out float distance, out Vector3 normal)
        {
            var oc = ray.origin - Center;
            float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r;
            float disc = b * b - c;
            distance = 0; normal = Vector3.zero;
            if (c < 0 || disc < 0) return false;
            distance = -b - (float)Math.Sqrt(disc);
            if (distance < 0) return false;
            normal = (ray.GetPoint(distance) - Center).normalized;
            return true;
        }

        /// <summary>
        /// Depth is dropped in both tests, so spheres apart only in z still overlap here, unlike
        /// Unity, which tests in three dimensions.
        /// </summary>
        internal override bool Overlaps(Collider other)
        {
            if (other is SphereCollider s)
            {
                var d = Center - s.Center; d.z = 0;
                return d.magnitude <= WorldRadius + s.WorldRadius;
            }
            var b = other.bounds;
            var p = Center;
            var closest = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), p.z);
            return (closest - new Vector3(p.x, p.y, p.z)).magnitude <= WorldRadius;
        }

        internal override Vector3 NormalFrom(Collider other)
        {
            if (other is SphereCollider s) { var d = Center - s.Center; d.z = 0; return d.sqrMagnitude > 1e-10f ? d.normalized : Vector3.up; }
            return base.NormalFrom(other);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;

        public void AddForce(Vector3 force)
        {
            // Mass is ignored here, as if every body weighed 1, whereas Unity's default force mode
            // divides the force by the body's mass.
            if (!isKinematic) velocity += force * Time.fixedDeltaTime;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly bool[,] ignoredLayers = new bool[32, 32];
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        const int DefaultMask = ~(1 << 2);

        internal static void Reset()
        {
            ignored.Clear();
            Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
            touching.Clear();
        }

        public static void IgnoreLayerCollision(int a, int b, bool ignore)
        {
            ignoredLayers[a, b] = ignore;
            ignoredLayers[b, a] = ignore;
        }

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) => Cast(ray, out hit, distance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Cast(ray, out hit, distance, DefaultMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) => Cast(new Ray(origin, direction), out hit, distance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) => Cast(new Ray(origin, direction), out hit, distance, DefaultMask);

        static bool Cast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (var c in Engine.Components<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (!c.Raycast(ray, out var d, out var n) || d > maxDistance || d >= best) continue;
                best = d;
                hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = n };
            }
            return hit.collider != null;
        }

        static bool Ignored(Collider a, Collider b) =>
            ignoredLayers[a.gameObject.layer, b.gameObject.layer] || ignored.Contains((a, b));

        // One fixed step: bodies move, then overlaps begin or end.
        internal static void Step(float dt)
        {
            // No gravity is added and angularVelocity never turns the body here, whereas a Unity
            // Rigidbody falls under gravity by default and rotates by its angular velocity.
            foreach (var rb in Engine.Components<Rigidbody>())
                if (!rb.isKinematic) rb.transform.position += rb.velocity * dt;

            var colliders = Engine.Components<Collider>().Where(c => c.enabled).ToList();
            var bodies = colliders.Select(c => c.attachedRigidbody != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                var a = colliders[i];
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var b = colliders[j];
                    if (!bodies[i] && !bodies[j]) continue;
                    if (a.gameObject == b.gameObject || Ignored(a, b) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                }
            }
            var before = touching;
            touching = now;
            // Only Enter and Exit messages are sent, and this stub has no OnCollisionStay or
            // OnTriggerStay, which Unity sends on each step that a pair keeps touching.
            foreach (var pair in now.Where(p => !before.Contains(p)).ToList()) Notify(pair.Item1, pair.Item2, "Enter");
            foreach (var pair in before.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList()) Notify(pair.Item1, pair.Item2, "Exit");
        }

        static void Notify(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.SendMessage(a.gameObject, "OnTrigger" + phase, b, true);
                Engine.SendMessage(b.gameObject, "OnTrigger" + phase, a, true);
                return;
            }
            Engine.SendMessage(a.gameObject, "OnCollision" + phase, Contact(a, b), true);
            Engine.SendMessage(b.gameObject, "OnCollision" + phase, Contact(b, a), true);
        }

        // What the receiver sees: the other object, the normal pointing from it toward the
        // receiver, and the other's velocity relative to the receiver's.
        static Collision Contact(Collider self, Collider other)
        {
            var vSelf = self.attachedRigidbody?.velocity ?? Vector3.zero;
            var vOther = other.attachedRigidbody?.velocity ?? Vector3.zero;
            var normal = self.NormalFrom(other);
            return new Collision
            {
                gameObject = other.gameObject,
                collider = other,
                relativeVelocity = vOther - vSelf,
                contacts = new[] { new ContactPoint { normal = normal } },
            };
        }
    }
}
