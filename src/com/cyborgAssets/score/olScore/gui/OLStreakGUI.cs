/*
 * Drains a streak timer bar: the image fill follows OnStreakTimerUpdate from full toward empty,
 * and it is zeroed at start and on level reset.
 */
using Assets.com.cyborgAssets.events;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.score.olScore.gui
{
	public class OLStreakGUI : MonoBehaviour
	{

		[TextArea]
		public string note = "auto handles ResetLevelState event";
		public Image image;


		void Start ()
		{
			image .fillAmount = 0;
		}

		void OnResetLevelState ()
		{
			image.fillAmount = 0;
		}

		void OnEnable()
		{
			GameEventsCyborg .ResetLevelState += OnResetLevelState;
			OLScoreEvents .OnStreakTimerUpdate += OnStreakTimerUpdate;
		}

		void OnDisable()
		{
			GameEventsCyborg .ResetLevelState -= OnResetLevelState;
			OLScoreEvents .OnStreakTimerUpdate -= OnStreakTimerUpdate;
		}

		void OnStreakTimerUpdate (float durationPassed, float totalDuration)
		{
			// For example, 1 passed out of 3 gives a fill of about 0.67.
			image .fillAmount = (totalDuration - durationPassed) / totalDuration; //from one to zero
		}
	}
}
