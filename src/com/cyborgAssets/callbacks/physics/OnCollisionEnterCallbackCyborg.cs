using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.cyborgAssets.callbacks.physics
{
    /// <summary>
    /// Passes this object's OnCollisionEnter on to the listeners of onCollisionEnter, so another
    /// object (e.g. SnakeHeadVFX.CloseSnakeHead(Collision)) can react to it from the inspector.
    /// </summary>
    public class OnCollisionEnterCallbackCyborg : MonoBehaviour
    {
        [Serializable]
        public class CollisionEvent : UnityEvent<Collision>
        {
        }

        public CollisionEvent onCollisionEnter = new CollisionEvent();

        void OnCollisionEnter(Collision collision)
        {
            onCollisionEnter.Invoke(collision);
        }
    }
}
