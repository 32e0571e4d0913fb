/*
 * Keeps a shared static combo for landing a ball near a paddle corner. Each landing closer than
 * perfectDistance to the chosen top corner raises the combo by one, and any other landing resets
 * it to 1. The value is capped at maxPerfectScore, and OnPlayerScoredPoints is raised with the
 * result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.DalteNo.moveItRight.player
{
	public class PerfectScoreModule : MonoBehaviour
	{

		static int pointsToAdd = 1;
		public static int maxPerfectScore = 10;
		public static event Action<int> OnPlayerScoredPoints;

		public static void LaunchOnPlayerScoredPoints()
		{
			if (OnPlayerScoredPoints != null) OnPlayerScoredPoints(pointsToAdd);
		}

		public static int GetPointsToAddTopRight(Vector3 ballBottomCenter, Vector3 paddleTopRight, float perfectDistance)
		{
			// With paddle x 5, ball x 4.8 and perfectDistance 0.5, the distance is 0.2, so the
			// combo grows. A ball past the corner gives a negative distance, which also counts.
			float distance = paddleTopRight .x - ballBottomCenter.x;
			if (distance < perfectDistance) pointsToAdd++;
			else ResetPointsToAdd();

			HandlePointsToAdd();
			return pointsToAdd;
		}

		public static int GetPointsToAddTopLeft(Vector3 ballBottomCenter, Vector3 paddleTopLeft, float perfectDistance)
		{
			float distance = ballBottomCenter .x - paddleTopLeft.x;

			if (distance < perfectDistance) pointsToAdd++;
			else ResetPointsToAdd();

			HandlePointsToAdd();
			return pointsToAdd;
		}

		static void HandlePointsToAdd ()
		{
			// For example, with a cap of 10, an increment to 11 is cut back to 10.
			if (pointsToAdd > maxPerfectScore) pointsToAdd = maxPerfectScore;

			LaunchOnPlayerScoredPoints();
		}

		public static void ResetPointsToAdd()
		{
			pointsToAdd = 1;
		}
	}
}
