namespace Assets.com.cyborgAssets.cyborgSettings
{
    /// <summary>
    /// Global player settings read by the framework and the games.
    /// </summary>
    public static class CyborgSettings
    {
        /// <summary>
        /// Haptics and Handheld.Vibrate calls are made only while this is on. On by default.
        /// </summary>
        public static bool isVibrationOn = true;
    }
}
