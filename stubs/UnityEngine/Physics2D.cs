// Stand-in for the game engine's 2D physics: bodies move by their velocity, colliders are boxes that
// send trigger messages while they overlap, and a raycast finds the nearest box on a segment.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        // Forces on a prefab do nothing.
        public void AddForce(Vector2 force)
        {
            // Scales by the frame's Time.deltaTime, whereas Unity applies a continuous force over
            // the fixed physics step.
            if (!gameObject.prefab) velocity += force / mass * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;

        internal bool Live => enabled && !destroyed && !gameObject.destroyed && gameObject.activeInHierarchy;
        /// <summary>
        /// The box is centred on the transform and ignores its scale, whereas Unity scales a
        /// BoxCollider2D's size by the transform's scale and allows an offset.
        /// </summary>
        internal Vector2 Min => (Vector2)transform.position - size / 2;
        internal Vector2 Max => (Vector2)transform.position + size / 2;
        internal bool HasBody => GetBody(gameObject);

        static bool GetBody(GameObject g) => g.GetComponent<Rigidbody2D>() != null || (g.transform.parent is Transform p && GetBody(p.gameObject));
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider is null ? null : collider.transform;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            foreach (var body in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);

            var colliders = Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.HasBody || b.HasBody) && Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1.Live && pair.Item2.Live) Message(pair, "OnTriggerExit2D");
            foreach (var pair in now.ToList())
                Message(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap(Collider2D a, Collider2D b)
            => a.Min.x < b.Max.x && b.Min.x < a.Max.x && a.Min.y < b.Max.y && b.Min.y < a.Max.y;

        static void Message((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (var c in pair.a.gameObject.components.ToList()) if (pair.b.Live) Engine.Send(c, message, pair.b);
            foreach (var c in pair.b.gameObject.components.ToList()) if (pair.a.Live) Engine.Send(c, message, pair.a);
        }

        // The nearest enabled collider box on a masked layer that the segment crosses; every object is on layer 0.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            if ((layerMask & 1) == 0) return hit;
            var best = float.MaxValue;
            var end = origin + direction.normalized * distance;
            foreach (var c in Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live))
            {
                var t = Cross(origin, end, c.Min, c.Max);
                if (t < best) { best = t; hit.collider = c; }
            }
            return hit;
        }

        // Where along the segment (0 to 1) it first enters the box, or MaxValue when it misses.
        static float Cross(Vector2 from, Vector2 to, Vector2 min, Vector2 max)
        {
            float enter = 0f, leave = 1f;
            var d = to - from;
            float[] o = { from.x, from.y }, dd = { d.x, d.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
            for (int k = 0; k < 2; k++)
            {
                if (Math.Abs(dd[k]) < 1e-9f)
                {
                    if (o[k] < lo[k] || o[k] > hi[k]) return float.MaxValue;
                    continue;
                }
                float t1 = (lo[k] - o[k]) / dd[k], t2 = (hi[k] - o[k]) / dd[k];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : float.MaxValue;
        }
    }
}
