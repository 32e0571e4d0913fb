using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.boxHit.vfx
{
    /// <summary>
    /// Shared DOTween effects: a squash-and-stretch punch of the scale and a timed local rotation.
    /// </summary>
    public class VFXManager : MonoBehaviour
    {
        public static VFXManager instance;

        [Header("Punch scale keep volume")]
        [Tooltip("how far x grows while y shrinks on the first swing (the swings then alternate)")]
        public float punchScaleAmount = 0.2f;
        public float punchScaleDuration = 0.5f;
        public int punchScaleVibrato = 10;
        public float punchScaleElasticity = 1f;

        [Header("Rotate snake IO")]
        public float rotateDuration = 0.15f;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Punches the local scale so x grows while y shrinks and the other way round, as a soft
        /// body keeps its volume; it ends at the start scale. Locked: while any tween runs on the
        /// target the call does nothing, since a punch started mid-punch would take the squashed
        /// scale as its start and leave the target deformed.
        /// </summary>
        public void PunchScaleKeepVolume_Lock_SnakerIO(Transform _target)
        {
            if (DOTween.IsTweening(_target))
            {
                return;
            }
            Vector3 punch = new Vector3(punchScaleAmount, -punchScaleAmount, 0);
            _target.DOPunchScale(punch, punchScaleDuration, punchScaleVibrato, punchScaleElasticity);
        }

        /// <summary>
        /// Tweens the target's local x angle to _angle over rotateDuration (the snake head opens at
        /// -60 and closes at 0), keeping its other angles. Callers check DOTween.IsTweening on the
        /// target to wait for the rotation to end.
        /// </summary>
        public void Rotate_SnakeIO(Transform _target, float _angle)
        {
            Vector3 localAngles = _target.localEulerAngles;
            _target.DOLocalRotate(new Vector3(_angle, localAngles.y, localAngles.z), rotateDuration);
        }
    }
}
