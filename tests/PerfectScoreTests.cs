/*
 * Checks the static perfect-hit combo. Each perfect paddle hit raises the points reported by one,
 * up to maxPerfectScore, and a miss drops them back to 1. Every call also raises
 * OnPlayerScoredPoints.
 */
using System.Collections.Generic;
using Assets.com.DalteNo.moveItRight.player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PerfectScoreTests
    {
        [Fact]
        public void PerfectHitsRaiseTheComboToTheCapAndAMissResetsIt()
        {
            List<int> raised = new List<int>();
            System.Action<int> listener = raised.Add;
            // The handler is kept in a variable so that the finally block removes this same
            // delegate from the static event.
            PerfectScoreModule.OnPlayerScoredPoints += listener;
            try
            {
                PerfectScoreModule.ResetPointsToAdd();
                Vector3 paddleTopRight = new Vector3(5f, 0f, 0f);
                Assert.Equal(2, PerfectScoreModule.GetPointsToAddTopRight(new Vector3(4.9f, 0f, 0f), paddleTopRight, 0.5f));
                Assert.Equal(1, PerfectScoreModule.GetPointsToAddTopRight(new Vector3(3f, 0f, 0f), paddleTopRight, 0.5f));
                Vector3 paddleTopLeft = new Vector3(-5f, 0f, 0f);
                for (int i = 0; i < 12; i++) PerfectScoreModule.GetPointsToAddTopLeft(new Vector3(-4.8f, 0f, 0f), paddleTopLeft, 0.5f);
                Assert.Equal(PerfectScoreModule.maxPerfectScore, raised[raised.Count - 1]);
                Assert.Equal(1, PerfectScoreModule.GetPointsToAddTopLeft(new Vector3(-3f, 0f, 0f), paddleTopLeft, 0.5f));
                // Trace: the right-side hits give 2, then 1. The twelve left perfects give 2
                // through 10 and then three more 10s. The final miss gives 1.
                Assert.Equal(new[] { 2, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10, 1 }, raised);
            }
            finally
            {
                PerfectScoreModule.OnPlayerScoredPoints -= listener;
            }
        }
    }
}
