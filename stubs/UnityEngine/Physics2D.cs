// Stand-in for Unity's 2D physics (UnityEngine), not Unity itself: trigger colliders scaled by
// their transform (rotation ignored), the trigger messages of overlapping pairs, the collider under
// a point. No bodies, forces or collisions: src/ uses triggers only (shared/STAND-IN.md).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal bool Eligible { get { return !destroyed && enabled && gameObject.running; } }
        /// <summary>
        /// The center is the transform position alone, since this stub has no collider offset,
        /// unlike Unity's Collider2D, whose offset shifts the shape.
        /// </summary>
        internal Vector2 Center { get { return transform.position; } }
        internal Vector2 Scale { get { var s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { return radius * Mathf.Max(Scale.x, Scale.y); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 Half { get { return new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2); } }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        internal Vector2 Point(int i) { return Center + new Vector2(points[i].x * Scale.x, points[i].y * Scale.y); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Only the ray's origin is tried, as a point against circles and boxes; the direction and
        /// distance are ignored, unlike Unity, which casts the ray along its direction up to that
        /// distance.
        /// </summary>
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance)
        {
            return new RaycastHit2D { collider = ColliderAt(ray.origin) };
        }

        /// <summary>The collider holding a world point, nearest the camera, the newest on a tie.</summary>
        internal static Collider2D ColliderAt(Vector2 p)
        {
            Collider2D best = null;
            foreach (var c in All())
                if (Contains(c, p) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
            return best;
        }

        static List<Collider2D> All()
        {
            var list = new List<Collider2D>();
            foreach (var g in Engine.objects.ToArray())
                foreach (var c in g.GetComponents<Collider2D>()) if (c.Eligible) list.Add(c);
            return list;
        }

        /// <summary>Sends Enter (then Stay) on a pair's first frame, Stay after, Exit when they part.</summary>
        internal static void Step()
        {
            var all = All();
            var touching = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) touching.Add((all[i], all[j]));
            var before = new HashSet<(Collider2D, Collider2D)>(contacts);
            contacts.Clear();
            foreach (var pair in touching)
            {
                contacts.Add(pair);
                if (!before.Remove(pair)) Message(pair, "OnTriggerEnter2D");
                Message(pair, "OnTriggerStay2D");
            }
            foreach (var pair in before) Message(pair, "OnTriggerExit2D");
        }

        static void Message((Collider2D a, Collider2D b) pair, string message)
        {
            if (!pair.a.Eligible || !pair.b.Eligible) return;
            Engine.Send(pair.a.gameObject, message, pair.b);
            if (pair.a.Eligible && pair.b.Eligible) Engine.Send(pair.b.gameObject, message, pair.a);
        }

        static bool Contains(Collider2D c, Vector2 p)
        {
            if (c is CircleCollider2D circle) return (p - c.Center).sqrMagnitude <= circle.WorldRadius * circle.WorldRadius;
            if (c is BoxCollider2D box) { var d = p - c.Center; return Math.Abs(d.x) <= box.Half.x && Math.Abs(d.y) <= box.Half.y; }
            return false;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is EdgeCollider2D ea) return EdgeOverlap(ea, b);
            if (b is EdgeCollider2D eb) return EdgeOverlap(eb, a);
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return (ca.Center - cb.Center).magnitude < ca.WorldRadius + cb.WorldRadius;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(ba.Center.x - bb.Center.x) < ba.Half.x + bb.Half.x && Math.Abs(ba.Center.y - bb.Center.y) < ba.Half.y + bb.Half.y;
            var circle = (a as CircleCollider2D) ?? (CircleCollider2D)b;
            var rect = (a as BoxCollider2D) ?? (BoxCollider2D)b;
            return (ClosestInBox(rect, circle.Center) - circle.Center).magnitude < circle.WorldRadius;
        }

        static Vector2 ClosestInBox(BoxCollider2D box, Vector2 p)
        {
            Vector2 c = box.Center, h = box.Half;
            return new Vector2(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y));
        }

        static bool EdgeOverlap(EdgeCollider2D edge, Collider2D other)
        {
            for (int i = 0; i + 1 < edge.points.Length; i++)
            {
                Vector2 p = edge.Point(i), q = edge.Point(i + 1);
                if (other is CircleCollider2D circle && (Nearest(p, q, circle.Center) - circle.Center).magnitude < circle.WorldRadius) return true;
                if (other is BoxCollider2D box && SegmentHitsBox(p, q, box)) return true;
            }
            return false;
        }

        static Vector2 Nearest(Vector2 p, Vector2 q, Vector2 c)
        {
            var d = q - p;
            float t = d.sqrMagnitude == 0 ? 0 : Mathf.Clamp01(Vector2.Dot(c - p, d) / d.sqrMagnitude);
            return p + d * t;
        }

        static bool SegmentHitsBox(Vector2 p, Vector2 q, BoxCollider2D box)
        {
            Vector2 lo = box.Center - box.Half, hi = box.Center + box.Half, d = q - p;
            float t0 = 0, t1 = 1;
            for (int axis = 0; axis < 2; axis++)
            {
                float start = axis == 0 ? p.x : p.y, delta = axis == 0 ? d.x : d.y;
                float min = axis == 0 ? lo.x : lo.y, max = axis == 0 ? hi.x : hi.y;
                if (delta == 0) { if (start < min || start > max) return false; continue; }
                float a = (min - start) / delta, b = (max - start) / delta;
                t0 = Math.Max(t0, Math.Min(a, b));
                t1 = Math.Min(t1, Math.Max(a, b));
            }
            return t0 <= t1;
        }
    }
}
