// Stand-in for the Unity engine (UnityEngine 2D physics: Collider2D, BoxCollider2D,
// Rigidbody2D, Physics2D, RaycastHit2D): colliders give their world bounds; Physics2D.Raycast finds the
// collider under a point (a zero-length ray, as the code uses it). No simulation.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        protected virtual Vector2[] LocalCorners() => new[] { offset };

        // Axis-aligned box around the collider's corners carried into world space.
        public Bounds bounds
        {
            get
            {
                var corners = LocalCorners();
                Vector3 min = transform.TransformPoint(new Vector3(corners[0].x, corners[0].y, 0f)), max = min;
                foreach (var c in corners)
                {
                    Vector3 w = transform.TransformPoint(new Vector3(c.x, c.y, 0f));
                    min = Vector3.Min(min, w); max = Vector3.Max(max, w);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        internal bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        protected override Vector2[] LocalCorners()
        {
            Vector2 h = size * 0.5f;
            return new[] { offset - h, offset + h, offset + new Vector2(h.x, -h.y), offset + new Vector2(-h.x, h.y) };
        }
    }

    public class Rigidbody2D : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
                if (c.isActiveAndEnabled && c.OverlapPoint(origin))
                    return new RaycastHit2D { collider = c, point = origin };
            return default;
        }
    }
}
