using BayatGames.SaveGameFree;
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    /// <summary>
    /// Red dot on a button: a shown/hidden flag saved per ID (with the ID of the item that raised
    /// it), so a notification set anywhere, even while the button is not in the scene, shows on the
    /// button the next time it is enabled or refreshed.
    /// </summary>
    public class OneMethodGUIButtonNotification : MonoBehaviour
    {
        [Tooltip("the save key of this button's notification")]
        public string uniqueSaveID;
        [Tooltip("the red dot, shown while the saved notification is on")]
        public GameObject notificationGameObject;

        void OnEnable()
        {
            UpdateNotificationState();
        }

        #region instance
        /// <summary>
        /// Shows or hides the dot from the saved state of uniqueSaveID; with no ID it is hidden.
        /// </summary>
        public void UpdateNotificationState()
        {
            bool show = !string.IsNullOrEmpty(uniqueSaveID) && LoadV1Data(uniqueSaveID).showNotification;
            notificationGameObject.SetActive(show);
        }

        /// <summary>
        /// Saves this button's notification as hidden and hides the dot.
        /// </summary>
        public void SaveHideNotification()
        {
            if (!string.IsNullOrEmpty(uniqueSaveID))
            {
                SaveHideNotificationStatic(uniqueSaveID);
            }
            notificationGameObject.SetActive(false);
        }
        #endregion

        #region static
        /// <summary>
        /// Saves the notification of _id as shown, keeping the sourceItemID already saved under it.
        /// </summary>
        public static void SaveShowNotificationStatic(string _id)
        {
            OMGUINotificationData data = LoadV1Data(_id);
            SaveShowNotificationStatic(_id, data);
        }

        /// <summary>
        /// Saves the notification of _id as shown, with the sourceItemID of _data.
        /// </summary>
        public static void SaveShowNotificationStatic(string _id, OMGUINotificationData _data)
        {
            _data.showNotification = true;
            SaveGame.Save<OMGUINotificationData>(GetSaveKey(_id), _data);
        }

        /// <summary>
        /// Saves the notification of _id as hidden; its sourceItemID is kept. Nothing is written
        /// for an ID that was never shown.
        /// </summary>
        public static void SaveHideNotificationStatic(string _id)
        {
            string saveKey = GetSaveKey(_id);
            if (!SaveGame.Exists(saveKey))
            {
                return;
            }
            OMGUINotificationData data = LoadV1Data(_id);
            data.showNotification = false;
            SaveGame.Save<OMGUINotificationData>(saveKey, data);
        }

        /// <summary>
        /// The saved notification of _id; hidden with a null sourceItemID if nothing was saved.
        /// </summary>
        public static OMGUINotificationData LoadV1Data(string _id)
        {
            return SaveGame.Load<OMGUINotificationData>(GetSaveKey(_id), default(OMGUINotificationData));
        }

        static string GetSaveKey(string _id)
        {
            return "OMGUIButtonNotificationV1_" + _id;
        }
        #endregion
    }
}
