/*
 * Streak coin: on first contact with the target tag it extends the streak through
 * OLScoreStreakManager. It awards pointsToAdd times the level multiplier times the new streak
 * count, so quick successive pickups are worth more. It then plays effects, can show a score-up
 * popup, and deactivates itself until a level reset. The sound plays only when an audio source is
 * assigned.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.vfx;
using UnityEngine;

namespace Assets.com.cyborgAssets.score.olScore.coins
{
	public class OLScoreStreakCoin : MonoBehaviour
	{

		[TextArea]
		public string note = "Auto resets with GameEventsCyborg.ResetLevelState";
		public string targetTag = "Player";
		public int pointsToAdd = 3;
		public AudioSource optionalAudioSource;

		[Header("score up vfx")]
		public bool showScoreUp = true;
		public Vector3 offsetFromCamera;

		bool isCollected;

		void Awake()
		{
			// Subscribed in Awake rather than OnEnable, so a deactivated coin still receives the
			// reset.
			GameEventsCyborg .ResetLevelState += OnResetLevelState;
		}

		void OnDestroy()
		{
			GameEventsCyborg .ResetLevelState -= OnResetLevelState;
		}

		void OnResetLevelState ()
		{
			isCollected = false;
			gameObject .SetActive(true);
		}

		void OnTriggerEnter2D (Collider2D other)
		{
			if (isCollected)
				return;
			
			if (other.tag == targetTag)
			{
				isCollected = true;

				int pointsLevelMultiplier = OLScoreManager .instance.pointsLevelMultiplier;
				// The streak is advanced before the score is computed, so even the first pickup
				// uses at least 2.
				int streakCount = OLScoreStreakManager .instance .AddStreak();
				// For example, 3 points, multiplier 1 and streak 2 give 6. The product is computed
				// in int before widening to long.
				long calculatedScore =  pointsToAdd * pointsLevelMultiplier * streakCount;
				OLScoreManager .instance .AddPoints (calculatedScore);
				PlayVFXAndSFX ();

				if (showScoreUp)
				{
					Vector3 position = Camera.main.transform .position + offsetFromCamera;
					OneMethodGUIScoreUpCanvas .instance .ShowScoreUpCrashCar(position, string .Empty, "X" + calculatedScore, false);
				}

				gameObject .SetActive(false);
			}
		}

		[EditorButton]
		void PlayVFXAndSFX ()
		{
			VFXParticlesManager .instance.EmitStarCollectionParticlesFromPool (transform .position);
			if (optionalAudioSource != null) ClaireSFX .instance .PlayAudioClipFromAudioSource(optionalAudioSource);
		}
	}
}
