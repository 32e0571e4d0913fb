using UnityEngine;

namespace Assets.com.cyborgAssets.utils
{
    /// <summary>
    /// Which kind of device the game runs on, from Application.platform.
    /// </summary>
    public static class PlatformInfo
    {
        /// <summary>
        /// True on an Android or iOS device, where input comes from touches; false in the editor
        /// and on desktop, where it comes from the mouse.
        /// </summary>
        public static bool IsAndroid_OR_IOS()
        {
            RuntimePlatform platform = Application.platform;
            return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        }
    }
}
