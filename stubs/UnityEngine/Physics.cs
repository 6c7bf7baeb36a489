// A stand-in for the Unity engine, not the engine: plain 2D physics with axis-aligned boxes. Bodies fall
// and move by their velocity, are pushed out of solid colliders that have no body, and trigger overlaps
// send OnTriggerEnter2D / OnTriggerStay2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public Vector2 position
        {
            get { return transform.position; }
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        // The shape's centre and half size, in the object's own space.
        internal abstract void shape(out Vector2 centre, out Vector2 half);

        internal Rigidbody2D attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }

        internal void bounds(out Vector2 centre, out Vector2 half)
        {
            shape(out Vector2 local, out half);
            // The half size is not turned with the object, so a rotated shape keeps its
            // axis-aligned extent.
            centre = transform.position + transform.rotation * new Vector3(local.x, local.y, 0);
        }

        // Overlap or contact, within a small tolerance.
        public bool IsTouchingLayers(int layerMask)
        {
            return enabled && Physics2D.colliders().Any(c => c.gameObject != gameObject && (layerMask & 1 << c.gameObject.layer) != 0 && Physics2D.overlap(this, c, 0.02f));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override void shape(out Vector2 centre, out Vector2 half)
        {
            centre = offset;
            half = new Vector2(size.x / 2, size.y / 2);
        }
    }

    /// <summary>
    /// A capsule is handled as its full box, without Unity's rounded ends.
    /// </summary>
    public class CapsuleCollider2D : BoxCollider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void shape(out Vector2 centre, out Vector2 half)
        {
            // A circle counts as the square around it, so its corners reach further than Unity's
            // circle: a radius 3 blast touches things 3 units out on both axes at once.
            centre = offset;
            half = new Vector2(radius, radius);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal override void shape(out Vector2 centre, out Vector2 half)
        {
            // Only the bounding box of the points is used, unlike Unity's exact polygon.
            float left = points.Min(p => p.x), right = points.Max(p => p.x), bottom = points.Min(p => p.y), top = points.Max(p => p.y);
            centre = new Vector2(offset.x + (left + right) / 2, offset.y + (bottom + top) / 2);
            half = new Vector2((right - left) / 2, (top - bottom) / 2);
        }
    }

    public static class Physics2D
    {
        static readonly HashSet<int> ignored = new HashSet<int>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add(pair(layer1, layer2));
            }
            else
            {
                ignored.Remove(pair(layer1, layer2));
            }
        }

        static int pair(int layer1, int layer2)
        {
            return Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
        }

        static bool ignores(Collider2D a, Collider2D b)
        {
            return ignored.Contains(pair(a.gameObject.layer, b.gameObject.layer));
        }

        internal static void reset(bool layers)
        {
            touching.Clear();
            if (layers)
            {
                ignored.Clear();
            }
        }

        internal static List<Collider2D> colliders()
        {
            return runtime.scene.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        // How far two colliders overlap along x and y; both positive on overlap.
        static void depth(Collider2D a, Collider2D b, out float x, out float y)
        {
            a.bounds(out Vector2 ac, out Vector2 ah);
            b.bounds(out Vector2 bc, out Vector2 bh);
            x = ah.x + bh.x - Math.Abs(ac.x - bc.x);
            y = ah.y + bh.y - Math.Abs(ac.y - bc.y);
        }

        internal static bool overlap(Collider2D a, Collider2D b, float tolerance)
        {
            depth(a, b, out float x, out float y);
            return x + tolerance > 0 && y + tolerance > 0;
        }

        internal static void step()
        {
            float dt = Time.deltaTime;
            List<Collider2D> all = colliders();
            List<Collider2D> solids = all.Where(c => !c.isTrigger && !c.attachedRigidbody).ToList();
            // Bodies are only pushed out of solids that have no body, so two bodies pass through
            // each other, unlike Unity.
            foreach (Rigidbody2D body in runtime.scene.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                body.transform.position += (Vector3)body.velocity * dt;
                bool grounded = false;
                foreach (Collider2D c in all.Where(c => !c.isTrigger && c.attachedRigidbody == body))
                {
                    foreach (Collider2D s in solids.Where(s => !ignores(c, s)))
                    {
                        grounded |= pushOut(body, c, s);
                    }
                }
                if (grounded)
                {
                    float friction = 0.4f * 9.81f * dt;
                    body.velocity.x = Math.Abs(body.velocity.x) <= friction ? 0 : body.velocity.x - Math.Sign(body.velocity.x) * friction;
                }
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.attachedRigidbody, b.attachedRigidbody) && !ignores(a, b) && overlap(a, b, 0))
                    {
                        now.Add((a, b));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            // No OnTriggerExit2D is ever sent, unlike Unity, which sends it when an overlap ends.
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string message = before.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                runtime.message(a.gameObject, message, b);
                runtime.message(b.gameObject, message, a);
            }
        }

        // Moves the body out of a solid along the shallower axis and stops its speed into it; true when it rests on top.
        static bool pushOut(Rigidbody2D body, Collider2D c, Collider2D solid)
        {
            depth(c, solid, out float x, out float y);
            if (x <= 0 || y <= 0)
            {
                return false;
            }
            c.bounds(out Vector2 centre, out _);
            solid.bounds(out Vector2 other, out _);
            if (y <= x)
            {
                float side = centre.y > other.y ? 1 : -1;
                body.transform.position += new Vector3(0, side * y, 0);
                body.velocity.y = body.velocity.y * side < 0 ? 0 : body.velocity.y;
                return side > 0;
            }
            float way = centre.x > other.x ? 1 : -1;
            body.transform.position += new Vector3(way * x, 0, 0);
            body.velocity.x = body.velocity.x * way < 0 ? 0 : body.velocity.x;
            return false;
        }
    }

    public struct LayerMask
    {
        // Layer names as ProjectSettings/TagManager.asset lists them.
        public static int GetMask(params string[] layerNames)
        {
            List<string> layers = settings.read("TagManager.asset").SkipWhile(s => s[0] != "layers").Skip(1).TakeWhile(s => s[0] == "-").Select(s => s[1]).ToList();
            return layerNames.Select(n => layers.IndexOf(n)).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
        }
    }
}
