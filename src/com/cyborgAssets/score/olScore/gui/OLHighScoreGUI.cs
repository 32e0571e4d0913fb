/*
 * Shows the highscore in a Text label. It reads the value from the score manager in Start and
 * updates it on each OnNewHighScore event, formatted with GetKMBTString or as a plain number.
 */
using Assets.com.cyborgAssets.utils.strings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.score.olScore.gui
{
	public class OLHighScoreGUI : MonoBehaviour
	{

		public Text valueLabel;
		public bool useKMBTString = true;

		void Start ()
		{
			// Needs OLScoreManager.instance to be set already, which happens in that manager's
			// Awake.
			UpdateGUI();
		}

		void UpdateGUI ()
		{
			OnNewHighScore (OLScoreManager .instance.Highscore);
		}

		void OnEnable ()
		{
			OLScoreEvents .OnNewHighScore += OnNewHighScore;
		}

		void OnDisable ()
		{
			OLScoreEvents .OnNewHighScore -= OnNewHighScore;
		}

		void OnNewHighScore (long newHighScore)
		{
			if(useKMBTString)
			{
				valueLabel .text = StringFormatterCyborg .GetKMBTString(newHighScore);
			}
			else
			{
				valueLabel .text = newHighScore .ToString();
			}
		}
	}
}
