/*
 * Shows the kill message as a floating score-up at a fixed viewport position through
 * killScoreUpGUI, then tints it.
 */
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
	/// <summary>
	/// Description of ScoreUpManagerSnakerIO.
	/// </summary>
	public class ScoreUpManagerSnakerIO : MonoBehaviour
	{
        public ManagersRefs managersRefs;

        [Header("Kill score up")]
        public Vector3 killViewportPosition;
        public Vector3 killDeltaMovement;
        public float killMovementDuration;
        public float killStillDuration;
        public string killMessage = "Kill +1";

        public void ShowKillScoreup(Color color)
        {
            managersRefs.killScoreUpGUI.ShowScoreUpViewPort(killViewportPosition, killMessage, string.Empty, killDeltaMovement, killMovementDuration, killStillDuration, false);
            // The color is set after showing, on the module that ShowScoreUpViewPort has just made
            // active, so only that message gets the killer's color.
            var module = managersRefs.killScoreUpGUI.GetActiveScoreUpModule();
            module.scoreLabel.color = color;
        }
    }
}
