// Stand-in for Unity's 2D colliders and bodies (Unity engine): shapes, world bounds and simple motion; contacts are found by the 2D physics step.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D collider, Collider2D otherCollider)
        {
            this.collider = collider;
            this.otherCollider = otherCollider;
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        /// <summary>
        /// Always the collider's own object, unlike Unity, which gives the attached body's object
        /// when the collider has one.
        /// </summary>
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        public bool usedByEffector;
        public PhysicsMaterial2D sharedMaterial;

        public Rigidbody2D attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }

        protected virtual Vector2 LocalSize
        {
            get { return Vector2.zero; }
        }

        internal Vector3 WorldCenter
        {
            get { return transform.TransformPoint(offset); }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 half = LocalSize * 0.5f;
                Bounds world = new Bounds(transform.TransformPoint(offset), Vector3.zero);
                for (int i = 0; i < 4; i++)
                {
                    Vector3 corner = (Vector3)offset + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, 0f);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public float edgeRadius;

        protected override Vector2 LocalSize
        {
            get { return size; }
        }

        internal Vector2 WorldHalfSize
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) * 0.5f;
            }
        }

        /// <summary>A world point in the box's own frame: centred on the box, turned back by its z rotation, unscaled.</summary>
        internal Vector2 ToBoxSpace(Vector3 world)
        {
            Vector2 d = world - WorldCenter;
            float angle = -transform.eulerAngles.z * Mathf.Deg2Rad;
            return new Vector2(d.x * Mathf.Cos(angle) - d.y * Mathf.Sin(angle), d.x * Mathf.Sin(angle) + d.y * Mathf.Cos(angle));
        }

        internal Vector2[] WorldCorners()
        {
            Vector2 half = WorldHalfSize;
            Vector2 c = WorldCenter;
            float angle = transform.eulerAngles.z * Mathf.Deg2Rad;
            Vector2 ax = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * half.x;
            Vector2 ay = new Vector2(-Mathf.Sin(angle), Mathf.Cos(angle)) * half.y;
            return new[] { c - ax - ay, c + ax - ay, c + ax + ay, c - ax + ay };
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        protected override Vector2 LocalSize
        {
            get { return new Vector2(radius * 2f, radius * 2f); }
        }

        /// <summary>The radius scaled by the larger of the x and y scales, as Unity scales a circle.</summary>
        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }
    }

    public class PhysicsMaterial2D : Object
    {
        public float friction = 0.4f;
        public float bounciness;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public float drag;
        public bool simulated = true;
        public RigidbodyType2D bodyType;

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        /// <summary>One physics step: a dynamic body falls with gravity and slows with drag; a kinematic one keeps its velocity.</summary>
        internal void Integrate(float dt)
        {
            if (!simulated || bodyType == RigidbodyType2D.Static || !gameObject.activeInHierarchy) return;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += Physics2D.gravity * gravityScale * dt;
                velocity *= 1f / (1f + drag * dt);
            }
            transform.position += (Vector3)(velocity * dt);
        }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>
        /// Sets the position at once, unlike Unity, whose Rigidbody2D.MovePosition moves the body
        /// to the point during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p)
        {
            position = p;
        }

        /// <summary>
        /// Changes velocity at once by force / mass * Time.fixedDeltaTime, unlike Unity, whose
        /// default force mode gathers the force and applies it in the next physics step, so
        /// velocity read right after the call is still unchanged there.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }
}
