/*
 * Static hub that raises ShowedLossWindow; with no subscribers, the null check skips the call.
 */
using System;
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.threeWindows
{
    public class ThreeWindowsEvents
    {
        public static event Action ShowedLossWindow;

        [EditorButton]
        public static void LaunchShowedLossWindow()
        {
            if (ShowedLossWindow != null) { ShowedLossWindow.Invoke(); }
        }
    }
}
