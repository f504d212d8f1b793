// Stand-in for the engine's 2D and 3D physics (the engine host is not available here): colliders, bodies and joints
// keep their settings; queries answer from the colliders' positions and sizes. Nothing is simulated: no body moves and
// no contact is detected (the host delivers contacts with SendMessage, building a Collision2D from the other collider).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        // World centre: the offset is in the collider's local space, so it follows the object's scale (and flip).
        internal Vector2 Center
        {
            get
            {
                // Rotation is not applied to the offset here; in the engine the offset also turns
                // with the object.
                Vector3 p = transform.position, s = transform.localScale;
                return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            }
        }

        // Half extents of the axis-aligned box the shape is taken as; a circle answers its radius.
        internal virtual Vector2 HalfSize => Vector2.zero;
        internal virtual bool IsCircle => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.localScale; return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) * 0.5f; }
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.localScale; return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) * 0.5f; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool IsCircle => true;
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.localScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector2(r, r); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;

        public Collision2D(Collider2D other) { collider = other; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
        public RigidbodyType2D bodyType;

        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        /// <summary>
        /// The force is added straight to velocity, at once; the engine's default force mode
        /// divides it by mass and applies it over the next physics step.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force; }

        public void AddRelativeForce(Vector2 force)
        {
            Vector3 f = transform.rotation * new Vector3(force.x, force.y, 0);
            velocity += new Vector2(f.x, f.y);
        }
    }

    public class HingeJoint2D : Component
    {
        public Rigidbody2D connectedBody;
        public Vector2 anchor;
        public Vector2 connectedAnchor;
        public bool autoConfigureConnectedAnchor = true;
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> Live(int layerMask)
        {
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                    yield return c;
        }

        // Distance from a point to an axis-aligned box (0 inside).
        static float BoxDistance(Vector2 p, Vector2 center, Vector2 half)
        {
            float dx = Math.Max(Math.Abs(p.x - center.x) - half.x, 0), dy = Math.Max(Math.Abs(p.y - center.y) - half.y, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        static bool CircleHits(Collider2D c, Vector2 p, float r)
        {
            Vector2 center = c.Center, half = c.HalfSize;
            if (c.IsCircle) return (p - center).magnitude <= r + half.x;
            return BoxDistance(p, center, half) <= r;
        }

        static bool Touching(Collider2D a, Collider2D b)
        {
            if (a.IsCircle) return CircleHits(b, a.Center, a.HalfSize.x);
            if (b.IsCircle) return CircleHits(a, b.Center, b.HalfSize.x);
            Vector2 ca = a.Center, cb = b.Center, ha = a.HalfSize, hb = b.HalfSize;
            return Math.Abs(ca.x - cb.x) <= ha.x + hb.x && Math.Abs(ca.y - cb.y) <= ha.y + hb.y;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Live(layerMask))
                if (CircleHits(c, point, radius)) found.Add(c);
            return found.ToArray();
        }

        /// <summary>
        /// Answers from the colliders' current positions at the moment of the call; the engine
        /// answers from the contacts found in its last physics step.
        /// </summary>
        public static bool IsTouchingLayers(Collider2D collider, int layerMask)
        {
            if (!collider.enabled || !collider.gameObject.activeInHierarchy) return false;
            foreach (Collider2D c in Live(layerMask))
                if (c.gameObject != collider.gameObject && !GetIgnoreCollision(collider, c) && Touching(collider, c)) return true;
            return false;
        }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
            else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
        }

        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Contains((collider1, collider2));
    }

    // 3D. The engine's Collider is a Component with an enabled flag; here it is a Behaviour for that flag.
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// As in the 2D stub, the force lands in velocity at once, with no mass and no physics
        /// step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

        // Nearest enabled box of an active object that the ray enters within maxDistance (boxes are axis-aligned;
        // a box the ray starts inside is not hit, as in the engine).
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            float best = maxDistance;
            // Only box colliders are tested and no layer mask is applied; the engine's ray sees
            // every 3D collider on its default raycast layers.
            foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
                Vector3 p = b.transform.position, s = b.transform.localScale;
                // The centre is added unscaled and unrotated, and the box itself is not rotated;
                // the engine treats the centre as local, following the object's scale and
                // rotation.
                float[] c = { p.x + b.center.x, p.y + b.center.y, p.z + b.center.z };
                float[] h = { b.size.x * Math.Abs(s.x) / 2, b.size.y * Math.Abs(s.y) / 2, b.size.z * Math.Abs(s.z) / 2 };
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float lo = c[i] - h[i] - o[i], hi = c[i] + h[i] - o[i];
                    if (dir[i] == 0) { miss = lo > 0 || hi < 0; continue; }
                    float t1 = lo / dir[i], t2 = hi / dir[i];
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                }
                if (miss || tmin > tmax || tmin < 0 || tmin > best) continue;
                best = tmin;
                hitInfo.collider = b;
                hitInfo.distance = tmin;
                hitInfo.point = origin + d * tmin;
            }
            return hitInfo.collider != null;
        }
    }
}
