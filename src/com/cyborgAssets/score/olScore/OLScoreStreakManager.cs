/*
 * Counts a streak of quick pickups. Each AddStreak increments the count, raises OnStreakPoints and
 * restarts a timer of streakDuration. If the timer completes first, OnStreakCancelled is raised
 * with the count reached and the streak drops back to 1. Timer progress is forwarded as
 * OnStreakTimerUpdate, and a level reset cancels the timer and resets the count.
 */
using Assets.com.cyborgAssets.events;
using UnityEngine;

namespace Assets.com.cyborgAssets.score.olScore
{
	public class OLScoreStreakManager : MonoBehaviour
	{

		public static  OLScoreStreakManager instance;

		[TextArea] 
		public string note = "auto resets with Cyborg ResetLevelState Event";
		public bool isSingleton = true;
		/// <summary>
		/// Starts at 1, so the first AddStreak returns 2.
		/// </summary>
		public int streak = 1;
		public float streakDuration = 3;

		private bool _isStreakAlive;
		private Timer _streakTimer;

		void Awake ()
		{
			if(isSingleton) instance = this;
		}

		void OnEnable()
		{
			GameEventsCyborg .ResetLevelState += OnResetLevelState;
		}

		void OnDisable()
		{
			GameEventsCyborg .ResetLevelState -= OnResetLevelState;
		}

		void OnResetLevelState ()
		{
			ResetStreak ();
		}

		public void ResetStreak () 
		{
			// Cancelling prevents a running timer from later firing a cancel for a streak that was
			// already reset.
			Timer .Cancel(_streakTimer);
			streak = 1;
		}

		public int AddStreak ()
		{
			_isStreakAlive = true;
			streak++;
			ResetStreakTimer ();
			OLScoreEvents.LaunchOnStreakPoints(streak);
			return streak;
		}

		void ResetStreakTimer()
		{
			Timer .Cancel(_streakTimer);
			_streakTimer = Timer.Register(streakDuration, () =>
			{
				_isStreakAlive = false;
				OLScoreEvents .LaunchOnStreakCancelled(streak);
				ResetStreak ();
			}, (durationPassed) =>
			{
				OLScoreEvents .LaunchOnStreakTimerUpdate(durationPassed, streakDuration);
			}, false, false, this);
		}
	}
}
