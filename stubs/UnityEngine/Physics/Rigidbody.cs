// Stand-in for UnityEngine.Rigidbody (Unity engine): a body the 3D physics step moves (gravity, velocity, drag) and that lets its colliders touch others.
using System;
using UnityStandIn;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        [NonSerialized] Vector3? targetPosition;
        [NonSerialized] Quaternion? targetRotation;

        public Rigidbody()
        {
            Physics3DWorld.Register(this);
        }

        /// <summary>Metres a second; a kinematic body ignores it. Not copied by Instantiate, as in Unity.</summary>
        [field: NonSerialized]
        public Vector3 velocity { get; set; }

        /// <summary>Radians a second around the world axis; a kinematic body ignores it.</summary>
        [field: NonSerialized]
        public Vector3 angularVelocity { get; set; }

        /// <summary>The body's position: the transform's, which the stand-in keeps in sync at all times.</summary>
        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        /// <summary>Moves the body to the point at the next physics step, as Unity does (the last call before the step wins).</summary>
        public void MovePosition(Vector3 position)
        {
            targetPosition = position;
        }

        /// <summary>Turns the body to the rotation at the next physics step.</summary>
        public void MoveRotation(Quaternion rot)
        {
            targetRotation = rot;
        }

        /// <summary>
        /// One physics step: MovePosition/MoveRotation targets are reached; a dynamic body then falls with
        /// gravity, slows with drag (PhysX's factor 1 - drag * dt) and moves by its velocities.
        /// </summary>
        internal void Step(float dt)
        {
            if (targetPosition.HasValue) transform.position = targetPosition.Value;
            if (targetRotation.HasValue) transform.rotation = targetRotation.Value;
            targetPosition = null;
            targetRotation = null;
            if (isKinematic) return;
            Vector3 v = velocity;
            if (useGravity) v += Physics.gravity * dt;
            v *= Mathf.Clamp01(1f - drag * dt);
            velocity = v;
            Vector3 w = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
            angularVelocity = w;
            if (v != Vector3.zero) transform.position += v * dt;
            float speed = w.magnitude;
            if (speed > 0f) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
        }
    }
}
