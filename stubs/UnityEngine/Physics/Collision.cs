// Stand-in for Unity's 3D contact data (Unity engine): Collision, ContactPoint and RaycastHit, as the physics step and the queries fill them.
namespace UnityEngine
{
    /// <summary>What OnCollisionEnter/Stay/Exit receive: the other collider, its body, and the contacts (none on Exit, as in Unity).</summary>
    public class Collision
    {
        readonly Collider otherCollider;
        readonly Rigidbody otherBody;

        internal Collision(Collider other, Rigidbody otherBody, ContactPoint[] contacts)
        {
            otherCollider = other;
            this.otherBody = otherBody;
            this.contacts = contacts;
        }

        /// <summary>The collider that was hit.</summary>
        public Collider collider
        {
            get { return otherCollider; }
        }

        /// <summary>The Rigidbody that was hit; null for a collider without one.</summary>
        public Rigidbody rigidbody
        {
            get { return otherBody; }
        }

        /// <summary>The object hit: the body's if there is one, else the collider's, as Unity gives it.</summary>
        public GameObject gameObject
        {
            get { return otherBody != null ? otherBody.gameObject : otherCollider.gameObject; }
        }

        public Transform transform
        {
            get { return otherBody != null ? otherBody.transform : otherCollider.transform; }
        }

        /// <summary>thisCollider is the receiver's collider; the normal points from the other toward it.</summary>
        public ContactPoint[] contacts { get; }
    }

    public struct ContactPoint
    {
        internal ContactPoint(Vector3 point, Vector3 normal, float separation, Collider thisCollider, Collider otherCollider)
        {
            this.point = point;
            this.normal = normal;
            this.separation = separation;
            this.thisCollider = thisCollider;
            this.otherCollider = otherCollider;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
        /// <summary>Negative while the shapes overlap: minus the depth.</summary>
        public float separation { get; }
        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }

        public Rigidbody rigidbody
        {
            get { return collider != null ? collider.attachedRigidbody : null; }
        }

        /// <summary>The body's transform if the collider has one, else the collider's.</summary>
        public Transform transform
        {
            get
            {
                Rigidbody body = rigidbody;
                if (body != null) return body.transform;
                return collider != null ? collider.transform : null;
            }
        }
    }
}
