// Stand-in for Nice Vibrations' MMVibrationManager (More Mountains): the device's haptics, here one log line a call.
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    /// <summary>
    /// Haptics on a device that supports them: each <see cref="Haptic"/> logs "Haptic: TYPE" (the
    /// tests count those lines); the iOS set-up and release calls are logged too.
    /// </summary>
    public static class MMVibrationManager
    {
        public static bool HapticsSupported()
        {
            return true;
        }

        public static void Haptic(HapticTypes type)
        {
            if (type == HapticTypes.None) return;
            Debug.Log("Haptic: " + type);
        }

        public static void iOSInitializeHaptics()
        {
            Debug.Log("MMVibrationManager.iOSInitializeHaptics");
        }

        public static void iOSReleaseHaptics()
        {
            Debug.Log("MMVibrationManager.iOSReleaseHaptics");
        }
    }
}
