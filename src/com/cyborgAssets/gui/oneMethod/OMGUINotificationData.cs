/*
 * Serializable pair of a flag for showing a notification and its source item ID.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    [System.Serializable]
    public struct OMGUINotificationData
    {
        public bool showNotification;
        public string sourceItemID;
    }
}
