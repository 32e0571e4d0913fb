/*
 * Switches between loss, home and second-chance windows in one canvas, tracking one window as
 * active. ShowScreen deactivates the current window, records the new one and reveals it with a
 * scale effect. The static didShowSecondChanceScreen flag limits the second-chance window to once
 * per scene load or level reset. ShowSecondChanceOrLossScreen falls back to the loss window when
 * that chance was used or no rewarded ad is loaded. Level resets also close the active window, and
 * showing the loss window raises ThreeWindowsEvents.ShowedLossWindow.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Assets.com.cyborgAssets.gui.threeWindows
{
    public class ThreeWindowsGUIManager : MonoBehaviour
    {
        public static ThreeWindowsGUIManager instance = null;
        /// <summary>
        /// Static, so every manager shares it; it is cleared on each scene load and level reset and
        /// set when the second-chance window is shown.
        /// </summary>
        public static bool didShowSecondChanceScreen;

        [Header("this canvas must stay active")]
        [Header("Singleton, must be awaked")]
        public GameObject canvasGameObject;

        public GameObject lossScreen;
        public GameObject homeScreen;
        public GameObject secondChanceScreen;

        [NonSerialized]
        public GameObject activeWindow;

        void Awake()
        {
            // Each Awake overwrites instance, so the last manager to wake wins.
            instance = this;

        }

        #region LifeCycle
        void OnEnable()
        {

            // Subscribing here and unsubscribing in OnDisable means a disabled manager receives no
            // scene or reset callbacks.
            SceneManager.sceneLoaded += OnSceneLoaded;

            Assets.com.cyborgAssets.events.GameEventsCyborg.ResetLevelState += OnResetLevelState;
        }

        void OnDisable()
        {

            SceneManager.sceneLoaded -= OnSceneLoaded;

            Assets.com.cyborgAssets.events.GameEventsCyborg.ResetLevelState -= OnResetLevelState;
        }
        void OnSceneLoaded(Scene _newScene, LoadSceneMode _mode)
        {
            didShowSecondChanceScreen = false;
        }

        void OnResetLevelState()
        {
            didShowSecondChanceScreen = false;
            DisableActiveWindow();
        }
        #endregion

        [EditorButton]
        public void ShowLossScreen()
        {
            ShowScreen(lossScreen);
            ThreeWindowsEvents.LaunchShowedLossWindow();
        }

        [EditorButton]
        public void ShowHomeScreen()
        {
            ShowScreen(homeScreen);
        }

        [EditorButton]
        public void ShowSecondChanceScreen()
        {
            didShowSecondChanceScreen = true;

            ShowScreen(secondChanceScreen);
        }

        public void ShowScreen(GameObject _targetWindow)
        {
            DisableActiveWindow();
            activeWindow = _targetWindow;

            Assets.com.cyborgAssets.gui.oneMethod.OneMethodVFX.ShowObjectByScale(_targetWindow.transform, true);
        }

        public void DisableActiveWindow()
        {
            if (activeWindow != null) { activeWindow.SetActive(false); }
        }

        public void HideScreen(GameObject _targetWindow)
        {
            Assets.com.cyborgAssets.gui.oneMethod.OneMethodVFX.HideObjectByScale(_targetWindow.transform, true);
        }

        #region SceondChance
        public bool ShowSecondChanceOrLossScreen()
        {
            if (CanShowSecondChanceScreen())
            {
                ShowSecondChanceScreen();
                // Returns true when the second-chance window was chosen and false when the loss
                // window was shown.
                return true;
            }

            ShowLossScreen();
            return false;
        }
        bool CanShowSecondChanceScreen()
        {
            if (didShowSecondChanceScreen) { return false; }

            //handle ad not loaded case
            if (IsRewardedAdLoaded() == false)
            {
                return false;
            }

            return true;
        }

        bool IsRewardedAdLoaded()
        {
            return Assets.com.cyborgAssets.ads.AdsWrapperCyborg.IsRewardedLoaded();
        }
        public void ShowLoadPanelAndRewardedAd()
        {
            Assets.com.cyborgAssets.gui.oneMethod.OneMethodGUILoadingAdCanvas.instance.ShowGUI(1.2f);

            Assets.com.cyborgAssets.ads.AdsWrapperCyborg.ShowRewarded();
        }
        #endregion
    }
}
