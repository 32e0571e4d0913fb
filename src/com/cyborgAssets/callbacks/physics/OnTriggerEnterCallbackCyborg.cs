using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.cyborgAssets.callbacks.physics
{
    /// <summary>
    /// Passes this object's OnTriggerEnter on to the listeners of onTriggerEnter, so another
    /// object (e.g. SnakeHeadVFX.CloseSnakeHead(Collider)) can react to it from the inspector.
    /// </summary>
    public class OnTriggerEnterCallbackCyborg : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<Collider>
        {
        }

        public TriggerEvent onTriggerEnter = new TriggerEvent();

        void OnTriggerEnter(Collider other)
        {
            onTriggerEnter.Invoke(other);
        }
    }
}
