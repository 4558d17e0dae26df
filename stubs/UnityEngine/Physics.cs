// Engine stand-in: 2D colliders, point queries and trigger overlaps, the orthographic camera and the
// screen. No physics simulation; see shared/ENGINE.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>World centre and half size of the shape's box; a circle gives its radius as well.</summary>
        internal abstract void Shape(out Vector2 center, out Vector2 half, out float radius);

        internal bool Contains(Vector2 p)
        {
            Shape(out Vector2 c, out Vector2 h, out float r);
            if (r > 0) return (p - c).magnitude <= r;
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            Shape(out Vector2 c1, out Vector2 h1, out float r1);
            other.Shape(out Vector2 c2, out Vector2 h2, out float r2);
            if (r1 > 0 && r2 > 0) return (c1 - c2).magnitude <= r1 + r2;
            if (r1 > 0 || r2 > 0)
            {
                Vector2 cc = r1 > 0 ? c1 : c2, bc = r1 > 0 ? c2 : c1, bh = r1 > 0 ? h2 : h1;
                Vector2 nearest = new Vector2(Mathf.Clamp(cc.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(cc.y, bc.y - bh.y, bc.y + bh.y));
                return (cc - nearest).magnitude <= Math.Max(r1, r2);
            }
            return Math.Abs(c1.x - c2.x) <= h1.x + h2.x && Math.Abs(c1.y - c2.y) <= h1.y + h2.y;
        }

        internal bool Usable { get { return !m_Destroyed && m_Enabled && m_GameObject.Live; } }

        protected Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>Sized to the sprite when one is already shown, as the engine does.</summary>
        internal override void OnAdded()
        {
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null) { size = sr.sprite.bounds.size; offset = sr.sprite.bounds.center; }
        }

        /// <summary>
        /// The box stays axis-aligned: rotation moves its centre but never turns it. Unity turns
        /// the box with the transform.
        /// </summary>
        internal override void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            center = transform.TransformPoint(offset);
            Vector2 s = Scale;
            half = new Vector2(size.x * s.x / 2, size.y * s.y / 2);
            radius = 0;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void Shape(out Vector2 center, out Vector2 half, out float r)
        {
            center = transform.TransformPoint(offset);
            Vector2 s = Scale;
            r = radius * Math.Max(s.x, s.y);
            half = new Vector2(r, r);
        }
    }

    /// <summary>Its shape is the sprite's bounds.</summary>
    public class PolygonCollider2D : Collider2D
    {
        internal override void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            Bounds b = sr != null && sr.sprite != null ? sr.sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
            center = transform.TransformPoint((Vector2)b.center + offset);
            Vector2 s = Scale;
            half = new Vector2(b.extents.x * s.x, b.extents.y * s.y);
            radius = 0;
        }
    }

    public static class Physics2D
    {
        /// <summary>The collider at a point; where several are, the one with the lowest z.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D[] all = OverlapPointAll(point);
            return all.Length == 0 ? null : all[0];
        }

        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            List<Collider2D> hits = new List<Collider2D>();
            foreach (Component c in EngineHost.Components())
                if (c is Collider2D col && col.Usable && col.Contains(point)) hits.Add(col);
            hits.Sort((a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
            return hits.ToArray();
        }

        /// <summary>OnTriggerEnter2D / Stay / Exit to both objects of each overlapping pair where one is a trigger.</summary>
        internal static void SendTriggers(List<Component> components, HashSet<(Collider2D, Collider2D)> touching)
        {
            // Pairs are found here without any Rigidbody2D. Unity sends trigger messages only when
            // one collider of the pair has one.
            List<Collider2D> cols = new List<Collider2D>();
            foreach (Component c in components) if (c is Collider2D col && col.Usable) cols.Add(col);
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    Pair(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
            foreach ((Collider2D a, Collider2D b) in touching)
                if (!now.Contains((a, b)) && a && b) Pair(a, b, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        private static void Pair(Collider2D a, Collider2D b, string message)
        {
            EngineHost.SendToObject(a.gameObject, message, b);
            EngineHost.SendToObject(b.gameObject, message, a);
        }
    }

    public class Camera : Behaviour
    {
        private float? m_Aspect;
        public float orthographicSize = 5f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.Components())
                    if (c is Camera cam && cam.m_Enabled && cam.gameObject.Live && cam.tag == "MainCamera") return cam;
                return null;
            }
        }

        public float aspect { get { return m_Aspect ?? (float)Screen.width / Screen.height; } set { m_Aspect = value; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(((p.x - c.x) / w + 1) / 2 * Screen.width, ((p.y - c.y) / h + 1) / 2 * Screen.height, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>The screen's size is set by the host part.</summary>
    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static int sleepTimeout = -2;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }
}
