/*
 * Holds static analytics hooks: the game start hook and the game end hook that takes an integer
 * score both have empty bodies, and LogGameEndOurs reports game-end progress as a one-time design
 * event bucketed in 5% steps.
 */
using Assets.com.cyborg3dParty.gameAnalytics;
using Assets.com.cyborgAssets.events;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// game analytics manager - custom for snakeIO
    /// <para>
    /// Send required game analytics events
    /// </para>
    /// </summary>
    public class AnalyticsManagerSnakeIO : MonoBehaviour
    {
        public static void LogGameStartVoodoo()
        {
        }

        public static void LogGameEndVoodoo(int score)
        {
        }

        public static void LogGameEndOurs(float progressPercentageInHundreds)
        {
            // Division then truncation, e.g. 47.9 gives 9 and the event GA_LEVEL_9, while 100
            // gives GA_LEVEL_20.
            int progressPercentageBy5 = (int)(progressPercentageInHundreds / 5);

            string eventName = "GA_LEVEL_" + progressPercentageBy5;

            GameAnalyticsCyborg.NewDesignEventFirstTimeOnly(eventName, eventName, 1);
        }
    }
}
