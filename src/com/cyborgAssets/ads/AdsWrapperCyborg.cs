using System;

namespace Assets.com.cyborgAssets.ads
{
    /// <summary>
    /// The framework's rewarded-ad calls, run on the ad SDK (Voodoo Sauce). A fully watched ad
    /// raises OnRewardAdFinished with a reward of 1; a skipped or failed ad raises nothing.
    /// </summary>
    public static class AdsWrapperCyborg
    {
        public static event Action<float> OnRewardAdFinished;

        const float WATCHED_AD_REWARD = 1f;

        public static bool IsRewardedLoaded()
        {
            return VoodooSauce.IsRewardedVideoAvailable();
        }

        public static void ShowRewarded()
        {
            VoodooSauce.ShowRewardedVideo((watched) =>
            {
                // Only a fully watched ad rewards the player.
                if (watched && OnRewardAdFinished != null)
                {
                    OnRewardAdFinished(WATCHED_AD_REWARD);
                }
            });
        }
    }
}
