/*
 * Static event hub through which the score manager, streak manager and GUI scripts communicate.
 * Each Launch method raises its event only when at least one listener is subscribed, so a call
 * with no listeners does nothing.
 */
using System;

namespace Assets.com.cyborgAssets.score.olScore
{
	public class OLScoreEvents
	{

		public static event Action<long> OnNewHighScore;
		public static event Action<long> OnUpdateScore;
		public static event Action<int> OnStreakCancelled;
		public static event Action<int> OnStreakPoints;
		/// <summary>
		/// Carries elapsed time and total streak duration, which OLStreakGUI turns into a fill
		/// fraction.
		/// </summary>
		public static event Action<float, float> OnStreakTimerUpdate;

		[EditorButton]
		public static void LaunchOnStreakPoints(int streak)
		{
			if (OnStreakPoints != null) OnStreakPoints(streak);
		}

		[EditorButton]
		public static void LaunchOnStreakTimerUpdate(float passedDuration, float totalDuration)
		{
			if (OnStreakTimerUpdate != null) OnStreakTimerUpdate(passedDuration, totalDuration);
		}

		[EditorButton]
		public static void LaunchOnStreakCancelled(int streak)
		{
			if (OnStreakCancelled != null) OnStreakCancelled(streak);
		}

		[EditorButton]
		public static void LaunchOnUpdateScore(long newScore)
		{
			if (OnUpdateScore != null) OnUpdateScore (newScore);
		}

		[EditorButton]
		public static void LaunchOnNewHighScore(long newHighScore)
		{
			if (OnNewHighScore != null) OnNewHighScore (newHighScore);
		}
	}
}
