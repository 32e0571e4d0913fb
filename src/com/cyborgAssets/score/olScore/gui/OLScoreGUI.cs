/*
 * Shows the current score in a Text label. With tweening on, each OnUpdateScore starts a tween
 * toward the new score and Update writes the tween's current value every frame. With tweening off,
 * the label is set directly. A level reset puts the label back to 0.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.utils.strings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.score.olScore.gui
{
	public class OLScoreGUI : MonoBehaviour
	{

		[TextArea]
		public string note = "works with ResetLevelState event";
		public Text valueLabel;


		[Header("tween")]
		public bool tweenScore = true;
		public float tweenDuration = 2f;
		public TweenFloatCyborg tweenFloatCyborg;

		[Header("other")]
		public bool useKMBTString = true;

		void Start ()
		{
			// Plain number here, even when useKMBTString is on.
			valueLabel.text = OLScoreManager.instance.Score.ToString();

		}

		void Update ()
		{
			if (tweenScore)
			{
				// The cast drops the tween's fractional part.
				long score = (long) tweenFloatCyborg.current;

				string scoreString = score.ToString();
				if (useKMBTString)
				{
					scoreString = StringFormatterCyborg .GetKMBTString (score);
				}
				valueLabel.text = scoreString;
			}
		}

		void OnEnable()
		{
			GameEventsCyborg .ResetLevelState += OnResetLevelState;
			OLScoreEvents.OnUpdateScore += OnUpdateScore;
		}

		void OnDisable()
		{
			GameEventsCyborg .ResetLevelState -= OnResetLevelState;
			OLScoreEvents.OnUpdateScore -= OnUpdateScore;
		}

		void OnUpdateScore (long newScore)
		{
			//prevent float starting to show e notation
			if (newScore > 2000000000)
			{
				// Tweening stays off for the rest of this component's life, so 2,000,000,001 and
				// every later score are written directly.
				tweenScore = false;
			}

			if(!tweenScore)
			{
				string newValueString = newScore.ToString();
				if(useKMBTString)
				{
					newValueString = StringFormatterCyborg .GetKMBTString (newScore);
				}
				valueLabel .text = newValueString;
			}
			else
			{
				// Passes the score to TweenFloat, which changes tweenFloatCyborg.current that
				// Update reads.
				tweenFloatCyborg.TweenFloat(newScore, tweenDuration);
			}
		}

		void OnResetLevelState ()
		{
			// The tween is set to 0 too, so Update does not write the old score back.
			if (tweenScore) tweenFloatCyborg.TweenFloat(0, 0);
			// Covers the non-tweening case, where Update does not write the label.
			valueLabel .text = "0";
		}
	}
}
