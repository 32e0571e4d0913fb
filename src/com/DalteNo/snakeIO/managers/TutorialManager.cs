/*
 * Reminds the player to double tap for speed if they have not sped up for a while. A timer
 * attached in Start checks every 5 seconds how long it has been since the last speed-up or
 * reminder. RegisterSnakeSpeedUp, called on each speed-up, resets that clock.
 */
using UnityEngine;

using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.DalteNo.snakeIO.snake;

namespace Assets.com.DalteNo.snakeIO.managers
{
	/// <summary>
	/// Description of TutorialManager.
	/// </summary>
	public class TutorialManager : MonoBehaviour
	{
        public OneMethodGUIScoreUpCanvas oneMethodGUIScoreUp;

        [Header("Pub for Debug")]
        [SerializeField]
        float lastDoubleSpeedTime = 0;
        [SerializeField]
        float showDoubleTapTipAfterSeconds = 50;
        [SerializeField]
        Vector3 textViewPort = new Vector3(.5f, .6f, 10);
        
        void Start()
        {
            this.AttachTimer(5f, () =>
            {
                if (Time.time - lastDoubleSpeedTime > showDoubleTapTipAfterSeconds)
                {
                    ShowSpeedUpReminder();

                    // Showing the reminder also resets the clock, so it appears at most once per
                    // threshold period. For example, with a threshold of 50 and the clock at 0, a
                    // check at time 55 shows it, and the next one comes no sooner than time 105.
                    lastDoubleSpeedTime = Time.time;
                }
            }, null, true, true);
        }
        [EditorButton]
        public void ShowSpeedUpReminder()
        {
            oneMethodGUIScoreUp.ShowScoreUpViewPort(textViewPort, "Double Tap To Speed Up!", string.Empty, new Vector3(0, 0.5f, 0), 2, 1, false);
        }

        public void RegisterSnakeSpeedUp()
        {
            lastDoubleSpeedTime = Time.time;
        }
    }
}
