// Stand-in for Unity's input, camera and 2D physics: a tap hits the smallest active box collider that contains it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition;
        /// <summary>
        /// The list of touches is always empty here, so GetTouch throws for any index. In Unity it
        /// holds the current touches.
        /// </summary>
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// Only button 0 is ever reported here. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        internal static void EndFrame() { down = up = false; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
        /// <summary>Screen and world coordinates are one to one here.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10), Vector3.forward); }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Vector2 Size { get { return Vector2.zero; } }

        internal bool Contains(Vector2 p)
        {
            Vector2 c = Center, h = Half;
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }
        internal bool Overlaps(Collider2D o)
        {
            Vector2 c = Center, h = Half, oc = o.Center, oh = o.Half;
            return Math.Abs(c.x - oc.x) <= h.x + oh.x && Math.Abs(c.y - oc.y) <= h.y + oh.y;
        }
        Vector2 Center { get { Vector3 s = transform.lossyScale; return transform.position + new Vector3(offset.x * s.x, offset.y * s.y); } }
        Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(Size.x * s.x) / 2, Math.Abs(Size.y * s.y) / 2); } }
        internal float Area { get { return Half.x * Half.y; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size { get { return size; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> Active()
        {
            return World.Running().OfType<Collider2D>();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            // The direction and distance are ignored here. Unity casts along the direction, while
            // this gives the smallest active collider that contains the origin.
            return new RaycastHit2D { collider = Active().Where(c => c.Contains(origin)).OrderBy(c => c.Area).FirstOrDefault() };
        }

        /// <summary>OnTriggerEnter2D/Exit2D when two active boxes, one a trigger, start or stop overlapping.</summary>
        internal static void Step()
        {
            var all = Active().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in all.Where(Listens))
                foreach (var b in all)
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && !now.Contains((b, a)) && a.Overlaps(b))
                        now.Add((a, b));
            foreach (var p in now.Where(p => !touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))).ToList()) Send(p, "OnTriggerEnter2D");
            foreach (var p in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))).ToList()) Send(p, "OnTriggerExit2D");
            touching = now;
        }

        static bool Listens(Collider2D c)
        {
            return c.gameObject.components.Any(m => m is MonoBehaviour && (World.Method(m.GetType(), "OnTriggerEnter2D") != null || World.Method(m.GetType(), "OnTriggerExit2D") != null));
        }

        static void Send((Collider2D a, Collider2D b) p, string message)
        {
            foreach (var m in p.a.gameObject.GetComponents<MonoBehaviour>().Where(m => m.isActiveAndEnabled)) World.Call(m, message, p.b);
            foreach (var m in p.b.gameObject.GetComponents<MonoBehaviour>().Where(m => m.isActiveAndEnabled)) World.Call(m, message, p.a);
        }

        internal static void Reset() { touching.Clear(); }
    }
}
