// Stand-in for the project's GameAnalytics SDK wrapper (GameAnalytics, wrapped by Cyborg Assets): design events are logged, nothing is sent.
using UnityEngine;

namespace Assets.com.cyborg3dParty.gameAnalytics
{
    /// <summary>Analytics calls, logged instead of sent.</summary>
    public static class GameAnalyticsCyborg
    {
        const string SentKeyPrefix = "GameAnalyticsCyborg_FirstTimeOnly_";

        /// <summary>
        /// Sends the design event <paramref name="eventName"/> with <paramref name="value"/> only the
        /// first time ever for <paramref name="firstTimeKey"/>: that is remembered in PlayerPrefs,
        /// so later calls, in this run or the next, do nothing. Logs "GameAnalytics.NewDesignEvent NAME VALUE".
        /// </summary>
        public static void NewDesignEventFirstTimeOnly(string firstTimeKey, string eventName, int value)
        {
            string key = SentKeyPrefix + firstTimeKey;
            if (PlayerPrefs.GetInt(key, 0) == 1) return;
            PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.Save();
            Debug.Log("GameAnalytics.NewDesignEvent " + eventName + " " + value);
        }
    }
}
