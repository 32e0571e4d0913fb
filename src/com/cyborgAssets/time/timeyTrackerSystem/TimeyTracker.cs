using System;
using System.Collections.Generic;
using BayatGames.SaveGameFree;
using UnityEngine;

namespace Assets.com.cyborgAssets.time.timeyTrackerSystem
{
    /// <summary>
    /// Tells whether some real time has passed since an id was first asked about. The first time
    /// is kept per id across runs of the app once SaveAllData is called, so "show this only after
    /// two minutes of play" counts from the first session, not from every launch.
    /// </summary>
    public class TimeyTracker : MonoBehaviour
    {
        public static TimeyTracker instance;
        public bool isSimpleSingleton = true;

        /// <summary>
        /// The first time each id was asked about, as UTC ticks.
        /// </summary>
        readonly Dictionary<string, long> firstAskedTicks = new Dictionary<string, long>();

        void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        #region external Calls
        /// <summary>
        /// True once at least seconds of real time have passed since id was first asked about. The
        /// first call for an id starts its clock, so it answers false for any positive seconds.
        /// </summary>
        public bool HasTimePassed(string id, float seconds)
        {
            DateTime firstAsked = new DateTime(GetFirstAskedTicks(id), DateTimeKind.Utc);
            double passedSeconds = (DateTime.UtcNow - firstAsked).TotalSeconds;
            return passedSeconds >= seconds;
        }

        /// <summary>
        /// Saves the first time of every id asked about in this run.
        /// </summary>
        [EditorButton]
        public void SaveAllData()
        {
            foreach (KeyValuePair<string, long> pair in firstAskedTicks)
            {
                SaveGame.Save<long>(GetSaveKey(pair.Key), pair.Value);
            }
        }
        #endregion

        long GetFirstAskedTicks(string id)
        {
            long ticks;
            if (!firstAskedTicks.TryGetValue(id, out ticks))
            {
                // A time saved by an earlier run wins over now.
                string saveKey = GetSaveKey(id);
                ticks = SaveGame.Exists(saveKey) ? SaveGame.Load<long>(saveKey) : DateTime.UtcNow.Ticks;
                firstAskedTicks[id] = ticks;
            }
            return ticks;
        }

        static string GetSaveKey(string id)
        {
            return "TimeyTracker_" + id;
        }
    }
}
