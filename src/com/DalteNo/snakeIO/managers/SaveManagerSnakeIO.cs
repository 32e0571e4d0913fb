/*
 * Loads the local player's data once per app session and saves the score, player data and shop
 * items on request. When the app pauses, only the shop items are saved.
 */
using UnityEngine;
using Assets.com.cyborgAssets.score.olScore;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// Description of SaveManagerSnakeIO.
    /// </summary>
    public class SaveManagerSnakeIO : MonoBehaviour
    {
        public bool autoLoadAwake = true;

        /// <summary>
        /// Static, so the flag is shared by every instance and lasts across scene loads. After the
        /// first load, LoadAllData(true) does nothing, while LoadAllData(false) always reloads.
        /// </summary>
        public static bool isDataLoaded = false;

        private void Awake()
        {
            if (autoLoadAwake)
            {
                LoadAllData(true);
            }
        }

        [EditorButton]
        public void LoadAllData(bool onlyFirstTime)
        {
            if (isDataLoaded && onlyFirstTime) { return; }

            // The flag is set before loading, so a later call with onlyFirstTime skips even if
            // this load threw.
            isDataLoaded = true;

            ManagersRefs.instance.localPlayer.ioPlayerData.LoadData();
        }

        [EditorButton]
        public void SaveAllData()
        {
            OLScoreManager.instance.SaveAllData();
            ManagersRefs.instance.localPlayer.ioPlayerData.SaveData();
            ManagersRefs.instance.shopItems.SaveAllData();
        }

        void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                ManagersRefs.instance.shopItems.SaveAllData();
                Debug.Log("Saving shop on pause");
            }
        }

    }
}
