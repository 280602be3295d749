// Stand-in for Unity's UnityEngine physics types: colliders hold their shapes, and Physics queries test
// them as boxes/spheres in world space. No rigid-body simulation runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>World-space bounding box.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal virtual bool Overlaps(Vector3 p, float r) { return bounds.SqrDistance(p) <= r * r; }
        internal virtual bool Hit(Ray ray, out float distance) { return bounds.IntersectRay(ray, out distance); }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float d;
            if (!enabled || !Hit(ray, out d) || d > maxDistance) return false;
            hitInfo = Physics.MakeHit(this, ray, d);
            return true;
        }
        internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
        {
            Matrix4x4 m = t.localToWorldMatrix;
            Vector3 e = size * 0.5f;
            Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(m.MultiplyPoint3x4(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }
        internal static float MaxScale(Transform t) { Vector3 s = t.lossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        /// <summary>
        /// A rotated box is tested as its axis-aligned world bounds, not as the oriented box Unity
        /// uses, so queries can also hit the empty space around its rotated corners.
        /// </summary>
        public override Bounds bounds { get { return BoxBounds(transform, center, size); } }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        float worldRadius { get { return radius * MaxScale(transform); } }
        public override Bounds bounds { get { float r = worldRadius; return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * r); } }
        internal override bool Overlaps(Vector3 p, float r) { float s = worldRadius + r; return (transform.TransformPoint(center) - p).sqrMagnitude <= s * s; }
        internal override bool Hit(Ray ray, out float distance)
        {
            Vector3 oc = ray.origin - transform.TransformPoint(center);
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - worldRadius * worldRadius, disc = b * b - c;
            distance = 0f;
            if (disc < 0f) return false;
            float t = -b - Mathf.Sqrt(disc);
            if (t < 0f) t = -b + Mathf.Sqrt(disc);
            if (t < 0f) return false;
            // A ray that starts inside the sphere reports a hit at distance 0, but Unity's
            // raycasts do not detect colliders that contain the ray's origin.
            distance = c <= 0f ? 0f : t;
            return true;
        }
    }

    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>Tested as its bounding box (upright capsule).</summary>
        public override Bounds bounds { get { return BoxBounds(transform, center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f)); } }
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>Tested as the bounding box of its mesh; without a mesh it has no extent.</summary>
        public override Bounds bounds { get { return sharedMesh == null ? base.bounds : BoxBounds(transform, sharedMesh.bounds.center, sharedMesh.bounds.size); } }
    }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Engine.AllObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
        }
        internal static RaycastHit MakeHit(Collider c, Ray ray, float d)
        {
            Vector3 p = ray.GetPoint(d);
            Vector3 n = p - c.bounds.center;
            // The normal points from the collider's bounds center to the hit point, not along the
            // surface normal Unity reports, so a ray hitting a box face near an edge gets a
            // slanted normal.
            return new RaycastHit { collider = c, distance = d, point = p, normal = n.sqrMagnitude > 0f ? n.normalized : -ray.direction };
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => c.Overlaps(position, radius)).ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return OverlapSphere(position, radius, layerMask).Length > 0; }
        public static bool CheckSphere(Vector3 position, float radius) { return CheckSphere(position, radius, DefaultRaycastLayers); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in Colliders(layerMask))
            {
                float d;
                // Trigger colliders are always skipped, but Unity's raycasts hit triggers by
                // default unless queriesHitTriggers is turned off.
                if (!c.isTrigger && c.Hit(ray, out d) && d <= maxDistance && d < best) { best = d; hitInfo = MakeHit(c, ray, d); }
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
    }
}
