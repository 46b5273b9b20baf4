// Stand-in for the Unity engine's physics (not available here), kept plain: every collider is an
// axis-aligned box around its object's world position, sized by the scales up its parents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool Live { get { return enabled && !destroyed && !gameObject.isAsset && gameObject.activeInHierarchy; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 ha = transform.lossyScale / 2, hb = other.transform.lossyScale / 2;
            return Math.Abs(a.x - b.x) < Math.Abs(ha.x) + Math.Abs(hb.x)
                && Math.Abs(a.y - b.y) < Math.Abs(ha.y) + Math.Abs(hb.y)
                && Math.Abs(a.z - b.z) < Math.Abs(ha.z) + Math.Abs(hb.z);
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>Moves, then reports each solid collider it overlaps; grounded when there was one.</summary>
        public void Move(Vector3 motion)
        {
            // The object is moved the full distance even into other colliders, unlike Unity, which
            // stops or slides it at them; isGrounded turns true for an overlap on any side, not
            // only below.
            transform.position = transform.position + motion;
            List<Collider> hits = Physics.Live().Where(c => c != this && !c.isTrigger && !Physics.Ignored(this, c) && Overlaps(c)).ToList();
            isGrounded = hits.Count > 0;
            foreach (Collider c in hits)
                if (!destroyed) Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c }, true);
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static readonly HashSet<long> ignoredLayers = new HashSet<long>();
        static readonly HashSet<long> ignoredPairs = new HashSet<long>();
        static HashSet<long> touching = new HashSet<long>();

        static long Key(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

        /// <summary>
        /// Passing false leaves any earlier ignore in place, whereas Unity turns collisions between
        /// the two layers back on.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) ignoredLayers.Add(Key(layer1, layer2));
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignoredPairs.Add(Key(collider1.id, collider2.id));
        }

        internal static bool Ignored(Collider a, Collider b)
        {
            return ignoredPairs.Contains(Key(a.id, b.id)) || ignoredLayers.Contains(Key(a.gameObject.layer, b.gameObject.layer));
        }

        internal static IEnumerable<Collider> Live()
        {
            return Engine.objects.ToList().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();
        }

        internal static void Clear()
        {
            ignoredPairs.Clear();
            touching.Clear();
        }

        /// <summary>Sends OnTriggerEnter to both sides of each pair, one a trigger, that has begun to overlap.</summary>
        internal static void Step()
        {
            // Only OnTriggerEnter is sent; Unity's OnTriggerStay and OnTriggerExit never arrive
            // here.
            List<Collider> all = Live().ToList();
            HashSet<long> now = new HashSet<long>();
            List<Collider[]> entered = new List<Collider[]>();
            foreach (Collider t in all.Where(c => c.isTrigger))
                foreach (Collider c in all)
                {
                    if (c == t || (c.isTrigger && c.id < t.id) || Ignored(t, c) || !t.Overlaps(c)) continue;
                    long key = Key(t.id, c.id);
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new[] { t, c });
                }
            touching = now;
            foreach (Collider[] pair in entered)
            {
                if (pair[0].Live && pair[1].Live) Engine.Send(pair[0].gameObject, "OnTriggerEnter", pair[1], true);
                if (pair[0].Live && pair[1].Live) Engine.Send(pair[1].gameObject, "OnTriggerEnter", pair[0], true);
            }
        }

        /// <summary>The nearest collider whose box, grown by the radius, the ray meets within the distance.</summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue, bestOff = float.MaxValue;
            foreach (Collider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 center = c.transform.position, half = c.transform.lossyScale / 2;
                // Entry starts at zero, so a box that already holds the ray's origin is hit at
                // distance zero, whereas Unity's SphereCast skips colliders the sphere overlaps at
                // its start.
                float enter = 0, exit = distance;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    float o = Axis(ray.origin, i), d = Axis(ray.direction, i), lo = Axis(center, i) - Math.Abs(Axis(half, i)) - radius, hi = Axis(center, i) + Math.Abs(Axis(half, i)) + radius;
                    if (Math.Abs(d) < 1e-6f)
                    {
                        if (o <= lo || o >= hi) exit = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter > exit) continue;
                Vector3 toCenter = center - ray.origin;
                float off = (toCenter - ray.direction * Vector3.Dot(toCenter, ray.direction)).magnitude;
                if (enter < best || (enter == best && off < bestOff))
                {
                    best = enter;
                    bestOff = off;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }
}
