// Stand-in for Unity's 2D physics: circle, box and edge colliders placed by their transform's position and scale, the trigger messages of overlapping pairs, OverlapAreaAll and the colliders a line crosses (both, as Unity's default layer mask, leave out the Ignore Raycast layer), and the layer names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        [field: SerializeField]
        public bool enabled { get; set; } = true;

        [field: SerializeField]
        public bool isTrigger { get; set; }

        [field: SerializeField]
        public Vector2 offset { get; set; }

        internal virtual Vector3 center
        {
            get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, offset); }
        }

        internal abstract Vector3 extents { get; }

        internal abstract bool isCircle { get; }

        internal bool Overlaps(Collider2D other)
        {
            if (isCircle && other.isCircle)
            {
                float reach = extents.x + other.extents.x;
                return (center - other.center).sqrMagnitude <= reach * reach;
            }
            if (!isCircle && !other.isCircle)
            {
                // Boxes are compared as axis-aligned rectangles that ignore the transform's
                // rotation, unlike Unity, whose box colliders turn with their transform.
                return OverlapsBox(other.center - other.extents, other.center + other.extents);
            }
            Collider2D circle = isCircle ? this : other;
            Collider2D box = isCircle ? other : this;
            return circle.OverlapsBox(box.center - box.extents, box.center + box.extents);
        }

        internal bool OverlapsBox(Vector3 min, Vector3 max)
        {
            Vector3 c = center;
            Vector3 e = extents;
            if (!isCircle)
            {
                return c.x - e.x <= max.x && c.x + e.x >= min.x && c.y - e.y <= max.y && c.y + e.y >= min.y;
            }
            float dx = c.x - Math.Max(min.x, Math.Min(c.x, max.x));
            float dy = c.y - Math.Max(min.y, Math.Min(c.y, max.y));
            return dx * dx + dy * dy <= e.x * e.x;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        [field: SerializeField]
        public float radius { get; set; } = 0.5f;

        internal override Vector3 extents
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
                return new Vector3(r, r, 0f);
            }
        }

        internal override bool isCircle
        {
            get { return true; }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [field: SerializeField]
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector3 extents
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector3(Math.Abs(size.x * scale.x) / 2f, Math.Abs(size.y * scale.y) / 2f, 0f);
            }
        }

        internal override bool isCircle
        {
            get { return false; }
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        [field: SerializeField]
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        [field: SerializeField]
        public float edgeRadius { get; set; }

        internal override Vector3 center
        {
            // An edge collider is treated as the axis-aligned box around its points, grown by
            // edgeRadius, with the transform's rotation, scale and offset ignored. Unity collides
            // only along the segments, thickened by edgeRadius.
            get { return (Corner(Math.Min) + Corner(Math.Max)) / 2f; }
        }

        internal override Vector3 extents
        {
            get { return (Corner(Math.Max) - Corner(Math.Min)) / 2f + new Vector3(edgeRadius, edgeRadius, 0f); }
        }

        internal override bool isCircle
        {
            get { return false; }
        }

        Vector3 Corner(Func<float, float, float> pick)
        {
            Vector3 corner = transform.position + (Vector3)points[0];
            foreach (Vector2 point in points)
            {
                Vector3 world = transform.position + (Vector3)point;
                corner = new Vector3(pick(corner.x, world.x), pick(corner.y, world.y), 0f);
            }
            return corner;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        const int IgnoreRaycastLayer = 2;

        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            Vector3 min = new Vector3(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
            Vector3 max = new Vector3(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
            return Queried().FindAll(collider => collider.OverlapsBox(min, max)).ToArray();
        }

        internal static List<RaycastHit2D> LinecastAll(Vector3 start, Vector3 end)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in Queried())
            {
                Vector3 c = collider.center;
                Vector3 segment = end - start;
                float t = segment.sqrMagnitude > 0f ? Mathf.Clamp01((c.x - start.x) * segment.x / segment.sqrMagnitude + (c.y - start.y) * segment.y / segment.sqrMagnitude) : 0f;
                Vector3 nearest = start + segment * t;
                // A collider counts as hit only when the segment's point nearest its center lies
                // inside it. A line crossing a long box far from its center can therefore be
                // missed, and the point is that nearest point. Unity reports the first contact and
                // sorts hits by distance.
                if (collider.OverlapsBox(nearest, nearest))
                {
                    hits.Add(new RaycastHit2D { collider = collider, point = nearest });
                }
            }
            return hits;
        }

        internal static void Step()
        {
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // No Rigidbody2D is needed here, unlike Unity, where trigger messages need one
                    // on at least one side of the pair.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                Send(touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", a, b);
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)) && a && b)
                {
                    Send("OnTriggerExit2D", a, b);
                }
            }
            touching = now;
        }

        internal static void Clear()
        {
            touching.Clear();
        }

        static void Send(string message, Collider2D a, Collider2D b)
        {
            EngineLoop.SendMessage(a.gameObject, message, b);
            EngineLoop.SendMessage(b.gameObject, message, a);
        }

        static List<Collider2D> Colliders()
        {
            return EngineLoop.FindAll<Collider2D>().FindAll(collider => collider.enabled);
        }

        static List<Collider2D> Queried()
        {
            return Colliders().FindAll(collider => collider.gameObject.layer != IgnoreRaycastLayer);
        }
    }

    public static class LayerMask
    {
        internal static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public static string LayerToName(int layer)
        {
            string name;
            return names.TryGetValue(layer, out name) ? name : "";
        }
    }
}
