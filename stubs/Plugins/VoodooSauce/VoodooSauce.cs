// Stand-in for the Voodoo Sauce SDK (Voodoo): ads, purchases, A/B cohorts and game events, offline: nothing is shown or bought, calls are logged.
using System;
using UnityEngine;
using UnityStandIn;

/// <summary>
/// The SDK's static entry point. Ads show nothing: a rewarded video reports it was watched when
/// one is available, an interstitial calls back at once; banners, cross-promo, GDPR and game
/// events are logged. Nobody is premium unless a test says so. State resets with the engine.
/// </summary>
public static class VoodooSauce
{
    static bool premium;
    static bool rewardedVideoAvailable = true;
    static string playerCohort;

    static VoodooSauce()
    {
        EngineLoop.Resetting += ResetState;
    }

    /// <summary>For tests only: makes <see cref="IsPremium"/> answer <paramref name="value"/>.</summary>
    public static void SetPremiumForTests(bool value)
    {
        premium = value;
    }

    /// <summary>For tests only: makes <see cref="IsRewardedVideoAvailable"/> answer <paramref name="value"/> (true by default).</summary>
    public static void SetRewardedVideoAvailableForTests(bool value)
    {
        rewardedVideoAvailable = value;
    }

    public static void OnGameStarted()
    {
        Debug.Log("VoodooSauce.OnGameStarted");
    }

    public static void OnGameFinished(float score)
    {
        Debug.Log("VoodooSauce.OnGameFinished " + score);
    }

    public static void ShowBanner(Action onBannerShown = null)
    {
        Debug.Log("VoodooSauce.ShowBanner");
    }

    /// <summary>Shows nothing and calls <paramref name="onComplete"/> at once.</summary>
    public static void ShowInterstitial(Action onComplete)
    {
        Debug.Log("VoodooSauce.ShowInterstitial");
        onComplete?.Invoke();
    }

    public static bool IsRewardedVideoAvailable()
    {
        return rewardedVideoAvailable;
    }

    /// <summary>Calls back with true (watched) when a rewarded video is available, else false.</summary>
    public static void ShowRewardedVideo(Action<bool> onComplete)
    {
        Debug.Log("VoodooSauce.ShowRewardedVideo " + (rewardedVideoAvailable ? "watched" : "not available"));
        onComplete?.Invoke(rewardedVideoAvailable);
    }

    /// <summary>Logs the call; the settings panel closes at once, so <paramref name="onClose"/> is called.</summary>
    public static void ShowGDPRSettings(Action onClose = null)
    {
        Debug.Log("VoodooSauce.ShowGDPRSettings");
        onClose?.Invoke();
    }

    public static void ShowGDPRBanner()
    {
        Debug.Log("VoodooSauce.ShowGDPRBanner");
    }

    public static void ShowCrossPromo(Action onShown = null, Action onFailed = null)
    {
        Debug.Log("VoodooSauce.ShowCrossPromo");
    }

    public static void HideCrossPromo()
    {
        Debug.Log("VoodooSauce.HideCrossPromo");
    }

    /// <summary>False (unpaid) unless a test set it.</summary>
    public static bool IsPremium()
    {
        return premium;
    }

    /// <summary>Buys nothing: premium stays as it is.</summary>
    public static void EnablePremium()
    {
        Debug.Log("VoodooSauce.EnablePremium (stand-in: nothing bought)");
    }

    /// <summary>The cohort <see cref="SetPlayerCohort"/> set, else null (no cohort).</summary>
    public static string GetPlayerCohort()
    {
        return playerCohort;
    }

    public static void SetPlayerCohort(string cohort)
    {
        Debug.Log("VoodooSauce.SetPlayerCohort " + cohort);
        playerCohort = cohort;
    }

    public static void ShowCohortDebugMenu()
    {
        Debug.Log("VoodooSauce.ShowCohortDebugMenu");
    }

    static void ResetState()
    {
        premium = false;
        rewardedVideoAvailable = true;
        playerCohort = null;
    }
}
