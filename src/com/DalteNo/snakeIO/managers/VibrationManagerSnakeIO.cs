/*
 * Plays haptic feedback for three gameplay moments: a kill, the snake being destroyed, and
 * collecting energy. Each public method checks the global vibration setting first, then its own
 * inspector toggle, then device haptics support, and returns silently at the first check that
 * fails. iOS haptics are initialized in Awake and released in OnDestroy, so the calls are meant to
 * run within the component's lifetime.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;
using Assets.com.cyborgAssets.utils;
using Assets.com.cyborgAssets.cyborgSettings;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class VibrationManagerSnakeIO : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        [Header("Vibration")]
        public bool vibrateOnDestroyed = true;
        public bool vibrateOnKill = true;
        public bool vibrateOnCollectEnergy = true;


        private void Awake()
        {
            MMVibrationManager.iOSInitializeHaptics();
        }

        private void OnDestroy()
        {
            MMVibrationManager.iOSReleaseHaptics();
        }

        /// <summary>
        /// A kill plays the Success pattern, while the destroyed and energy paths play Failure and
        /// LightImpact.
        /// </summary>
        public void KillVibrate()
        {
            if (!CyborgSettings.isVibrationOn)
                return;

            if (!vibrateOnKill)
                return;

            #region Nice Vibration
            if (MMVibrationManager.HapticsSupported())
            {
                MMVibrationManager.Haptic(HapticTypes.Success);
            }
            #endregion
        }

        public void DestroyedVibrate()
        {
            if (!CyborgSettings.isVibrationOn)
                return;

            if (!vibrateOnDestroyed)
                return;

            #region Nice Vibration
            if (MMVibrationManager.HapticsSupported())
            {
                MMVibrationManager.Haptic(HapticTypes.Failure);
            }
            #endregion
        }

        public void CollectEnergyVibrate()
        {
            if (!CyborgSettings.isVibrationOn)
                return;

            if (!vibrateOnCollectEnergy)
                return;

            if (MMVibrationManager.HapticsSupported())
            {
                MMVibrationManager.Haptic(HapticTypes.LightImpact);
            }
        }
    }
}
