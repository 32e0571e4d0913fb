using System;
using UnityEngine;

namespace Assets.com.cyborgAssets.camera
{
    /// <summary>
    /// Follow camera: after everything has moved (LateUpdate) it puts itself at target + offset,
    /// without changing its rotation. Disabling the component, or a null target, stops the follow.
    /// <para>
    /// Several may exist at once (the game's camera and a trailer camera). instance is the game's
    /// one: a follow camera with isSimpleSingleton off never takes it, and a camera not tagged
    /// "MainCamera" never takes it from one that is.
    /// </para>
    /// </summary>
    public class CameraFollowCyborg : MonoBehaviour
    {
        public static CameraFollowCyborg instance;

        public bool isSimpleSingleton = true;

        public Transform target;
        public Vector3 offset;

        [Tooltip("Auto assigned at Awake when empty")]
        public Camera cameraMine;

        [Header("StartMine")]
        [Tooltip("StartMine takes the offset from where the camera is placed relative to the target; off keeps the offset set in the inspector")]
        public bool offsetFromStartPlacement = true;

        [Header("Shake on loss")]
        public float shakeDuration = 0.5f;
        public float shakeStrength = 0.5f;

        /// <summary>
        /// The offset as it was when following started; ResetOffsetAndReposition goes back to it.
        /// </summary>
        [NonSerialized]
        public Vector3 startOffset;

        bool isStarted;

        Timer shakeTimer;
        Vector3 shakeOffset;
        Vector3 shakeOrigin;

        #region unity
        void Awake()
        {
            if (cameraMine == null)
            {
                cameraMine = GetComponent<Camera>();
            }

            startOffset = offset;

            if (isSimpleSingleton)
            {
                bool instanceIsMainCamera = instance != null && instance != this && instance.CompareTag("MainCamera");
                if (!instanceIsMainCamera || CompareTag("MainCamera"))
                {
                    instance = this;
                }
            }
        }

        void OnDestroy()
        {
            Timer.Cancel(shakeTimer);

            if (instance == this)
            {
                instance = null;
            }
        }

        void LateUpdate()
        {
            if (target == null)
            {
                return;
            }

            transform.position = target.position + offset + shakeOffset;
        }
        #endregion

        /// <summary>
        /// Starts following the target that was just set (the local snake's head, once created):
        /// the first call takes the offset from the camera's placement (if offsetFromStartPlacement)
        /// and remembers it as the start offset; every call snaps the camera onto the target.
        /// </summary>
        public void StartMine()
        {
            if (cameraMine == null)
            {
                cameraMine = GetComponent<Camera>();
            }

            if (target == null)
            {
                return;
            }

            if (!isStarted)
            {
                isStarted = true;
                if (offsetFromStartPlacement)
                {
                    offset = transform.position - target.position;
                }
                startOffset = offset;
            }

            Reposition();
        }

        /// <summary>
        /// Goes back to the start offset (undoing zoom and shake) and snaps onto the target.
        /// </summary>
        public void ResetOffsetAndReposition()
        {
            offset = startOffset;
            StopShake();
            Reposition();
        }

        /// <summary>
        /// Moves the camera along its own axes (z forward: zoom in, -z: zoom out). The move goes
        /// into the offset as well, so a following camera keeps it.
        /// </summary>
        public void TranslateInLocalSpace(float x, float y, float z)
        {
            Vector3 worldMove = transform.TransformDirection(new Vector3(x, y, z));
            offset += worldMove;
            transform.position += worldMove;
        }

        /// <summary>
        /// Shakes the camera for shakeDuration, strongest at first. It runs on a timer, so it also
        /// shakes a camera that was just disabled or lost its target (as on the local player's
        /// death); such a camera ends where it was.
        /// </summary>
        [EditorButton]
        public void ShakeCameraLoss()
        {
            StopShake();

            shakeOrigin = transform.position;
            shakeTimer = Timer.Register(shakeDuration, StopShake, UpdateShake, false, false, this);
        }

        void UpdateShake(float secondsElapsed)
        {
            float remaining = shakeDuration > 0f ? 1f - (secondsElapsed / shakeDuration) : 0f;
            shakeOffset = UnityEngine.Random.insideUnitSphere * (shakeStrength * remaining);

            // A following camera gets the shake added in LateUpdate.
            if (!IsFollowing())
            {
                transform.position = shakeOrigin + shakeOffset;
            }
        }

        void StopShake()
        {
            if (shakeTimer == null)
            {
                return;
            }

            Timer.Cancel(shakeTimer);
            shakeTimer = null;
            shakeOffset = Vector3.zero;

            if (!IsFollowing())
            {
                transform.position = shakeOrigin;
            }
        }

        bool IsFollowing()
        {
            return isActiveAndEnabled && target != null;
        }

        void Reposition()
        {
            if (target == null)
            {
                return;
            }

            transform.position = target.position + offset;
        }
    }
}
