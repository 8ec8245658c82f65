// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider, CharacterController and Rigidbody (Unity
// engine, not in the repository): no physics simulation; colliders keep their values and give world bounds
// for Physics.Raycast. CharacterController.SimpleMove/Move only move the transform.
using System;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger { get; set; }
        public float contactOffset { get; set; } = 0.01f;

        public Rigidbody attachedRigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        // World-space axis-aligned bounds.
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float d;
            if (!bounds.IntersectRay(ray, out d) || d > maxDistance)
            {
                return false;
            }
            hitInfo.m_Collider = this;
            hitInfo.distance = d;
            hitInfo.point = ray.GetPoint(d);
            // The hit normal here is the reverse of the ray direction, and the hit is tested
            // against the axis-aligned bounds. Unity gives the surface normal and tests the
            // collider's real shape.
            hitInfo.normal = -ray.direction;
            return true;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Bounds b = bounds;
            return Vector3.Max(b.min, Vector3.Min(b.max, position));
        }

        internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 h = size * 0.5f;
            Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
                b.Encapsulate(t.TransformPoint(corner));
            }
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get { return BoxBounds(transform, center, size); }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        public override Bounds bounds
        {
            get { return BoxBounds(transform, center, Vector3.one * (radius * 2f)); }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public float skinWidth { get; set; } = 0.08f;
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public bool detectCollisions { get; set; } = true;
        public Vector3 velocity { get; private set; }

        public bool isGrounded
        {
            // Always true here. Unity reports whether the controller touched the ground during its
            // last Move.
            get { return true; }
        }

        public override Bounds bounds
        {
            get { return BoxBounds(transform, center, new Vector3(radius * 2f, height, radius * 2f)); }
        }

        public bool SimpleMove(Vector3 speed)
        {
            speed.y = 0f;
            velocity = speed;
            // Unlike Unity, this adds no gravity, checks no collisions and always returns true
            // instead of whether the controller is grounded.
            transform.position += speed * Time.deltaTime;
            return true;
        }

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            // Always returns Below and moves through everything. Unity returns the flags of the
            // collisions met during the move.
            return CollisionFlags.Below;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }
}
