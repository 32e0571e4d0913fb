// Stand-in for Unity's 3D colliders (Unity engine): Collider, SphereCollider, BoxCollider, CapsuleCollider as world shapes; contacts are found by the 3D physics step.
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Collider is a Component with an <c>enabled</c> switch; deriving from Behaviour gives that
    /// switch its OnEnable/OnDisable bookkeeping, as the 2D stand-in does.
    /// </summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;

        public Collider()
        {
            Physics3DWorld.Register(this);
        }

        /// <summary>The Rigidbody on this object or the nearest parent, as Unity attaches it.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                if (destroyed) return null;
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>The world-space box around the shape.</summary>
        public Bounds bounds
        {
            get { return WorldShape().bounds; }
        }

        /// <summary>The shape in world space, from the transform's position, rotation and lossy scale.</summary>
        internal virtual Shape WorldShape()
        {
            Vector3 p = transform.position;
            return Shape.Capsule(p, p, 0f);
        }

        internal static float Largest(float a, float b)
        {
            return Mathf.Max(Mathf.Abs(a), Mathf.Abs(b));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        /// <summary>The radius is scaled by the largest absolute axis of the lossy scale, as Unity does.</summary>
        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.TransformPoint(center);
            return Shape.Capsule(c, c, Mathf.Abs(radius) * Largest(s.x, Largest(s.y, s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>An oriented box: the object's rotation, the size scaled by the lossy scale.</summary>
        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            Vector3 half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
            return Shape.Box(transform.TransformPoint(center), transform.rotation, half);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>The axis of the capsule's height: 0 = x, 1 = y, 2 = z.</summary>
        public int direction = 1;

        /// <summary>
        /// Unity's scaling: the height by the scale of its own axis, the radius by the larger scale of the
        /// two others; a height under twice the radius leaves a sphere.
        /// </summary>
        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
            float heightScale = direction == 0 ? Mathf.Abs(s.x) : direction == 2 ? Mathf.Abs(s.z) : Mathf.Abs(s.y);
            float radiusScale = direction == 0 ? Largest(s.y, s.z) : direction == 2 ? Largest(s.x, s.y) : Largest(s.x, s.z);
            float r = Mathf.Abs(radius) * radiusScale;
            float halfSegment = Mathf.Max(Mathf.Abs(height) * heightScale * 0.5f - r, 0f);
            Vector3 c = transform.TransformPoint(center);
            Vector3 d = transform.rotation * axis * halfSegment;
            return Shape.Capsule(c - d, c + d, r);
        }
    }
}
