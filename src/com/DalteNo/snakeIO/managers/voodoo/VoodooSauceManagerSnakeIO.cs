/*
 * Thin pass-through wrappers around the VoodooSauce API for game start and end tracking, banner,
 * interstitial and rewarded ads, and GDPR settings. The game-tracking and banner calls are static,
 * while the ad and GDPR calls need an instance of this component.
 */
using System;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.voodoo
{
    public class VoodooSauceManagerSnakeIO : MonoBehaviour
    {

        #region public api
        public static void OnGameStarted()
        {
            VoodooSauce.OnGameStarted();
        }

        public static void OnGameFinished(float progressPercentage)
        {
            VoodooSauce.OnGameFinished(progressPercentage);
        }

        public static void ShowBanner()
        {
            // No completion callback is passed for the banner; ShowGDPRSettings does the same.
            VoodooSauce.ShowBanner(null);
        }

        public void ShowInterstitial(Action onComplete)
        {
            VoodooSauce.ShowInterstitial(onComplete);
        }

        public bool IsRewardedAdAvailable()
        {
            return VoodooSauce.IsRewardedVideoAvailable();
        }

        public void ShowRewardedVideo(Action<bool> onAdFinishedOrCancelled)
        {
            VoodooSauce.ShowRewardedVideo(onAdFinishedOrCancelled);
        }
        //GDPR
        public void ShowGDPRSettings()
        {
            VoodooSauce.ShowGDPRSettings(null);
        }

        #endregion
    }
}
