/*
 * Coin that awards points once when an object with the target tag enters its 2D trigger. It adds
 * pointsToAdd times the manager's pointsLevelMultiplier, plays particles and a pooled sound,
 * optionally shows a score-up popup offset from the main camera, then deactivates itself. A level
 * reset clears the collected flag and reactivates it.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.vfx;
using UnityEngine;

namespace Assets.com.cyborgAssets.score.olScore.coins
{
	public class OLScoreCoin : MonoBehaviour
	{
		
		[TextArea]
		public string note = "Auto resets with GameEventsCyborg.ResetLevelState";
		public string targetTag = "Player";
		public int pointsToAdd = 1;
		public AudioSource sfxAudioSource;

		[Header("score up vfx")]
		public bool showScoreUp = true;
		public Vector3 offsetFromCamera;

		bool isCollected;

		void Awake()
		{
			// Subscribed for the coin's whole life, so a coin that was disabled while collected still
			// hears the reset.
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
			// Blocks a second trigger before the deactivation below takes effect.
			if (isCollected)
				return;
			
			if (other.tag == targetTag)
			{
				isCollected = true;

				int pointsLevelMultiplier = OLScoreManager .instance.pointsLevelMultiplier;
				// For example, pointsToAdd 2 and multiplier 3 give 6, shown as X6.
				long calculatedPoints = pointsToAdd * pointsLevelMultiplier;
				OLScoreManager.instance.AddPoints(calculatedPoints);
				PlayVFXAndSFX ();

				if (showScoreUp)
				{
					Vector3 position = Camera.main.transform .position + offsetFromCamera;
					OneMethodGUIScoreUpCanvas.instance .ShowScoreUpCrashCar(position, string .Empty, "X" + calculatedPoints, false);
				}

				// Only deactivated, so the reset subscription made in Awake stays in place.
				gameObject .SetActive(false);
			}
		}

		[EditorButton]
		void PlayVFXAndSFX ()
		{
			VFXParticlesManager.instance .EmitStarCollectionParticlesFromPool(transform .position);
			ClaireSFX .instance .PlayAudioClipFromAudioSource(sfxAudioSource);
		}
	}
}
