/*
 * Handles the one revive per run that a rewarded ad unlocks. IsSecondChanceAvailable needs the
 * feature enabled, an ad available and no revive used yet this run; ResetSecondChanceUsedThisRun
 * clears that flag for a new run. RewardedAdWatchedActions marks the revive as used, resets the
 * local snake and puts it at the playfield center. It then points the follow camera at it,
 * unpauses it and adds back its kills and points from before it was destroyed. The other methods
 * move AI snakes by sampling random spawn positions until one is far enough from a given point.
 */
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
	/// <summary>
	/// Description of SecondChanceManager.
	/// </summary>
	public class SecondChanceManager : MonoBehaviour
	{
        public ManagersRefs managersRefs;
        [Header("Public for debug")]
        [SerializeField]
        bool secondChanceUsedThisRun = false;

        [Header("MoveSnakesAwayFromPosition()")]
        public float nearbyDistance = 15f;
        /// <summary>
        /// Upper bound on resampling in MoveSnakeAwayFromPosition.
        /// </summary>
        public int forLoopTries = 5000;
        public bool secondChanceEnabled = true;

		public void ResetSecondChanceUsedThisRun()
        {
            secondChanceUsedThisRun = false;
        }

        public bool IsSecondChanceAvailable()
        {
            var availabilty = false;
            var adAvailable = managersRefs.voodooSauceManagerSnakeIO.IsRewardedAdAvailable();

            if (secondChanceEnabled && adAvailable && !secondChanceUsedThisRun)
            {
                availabilty = true;
            }

            return availabilty;
        }

        [EditorButton]
        public void MoveAllSnakesAwayFromPlayer()
        {
            for (int i = 0; i < managersRefs.snakesList.Count; i++)
            {
                var iSnake = managersRefs.snakesList[i];

                if (iSnake.IsAI())
                {
                    // These AI snakes are moved by the destroyer module's own method, not by the
                    // distance search below.
                    iSnake.SnakeDestroyerModule.MoveSnakeToNewPosition(5000);
                }
            }
        }

        public void MoveSnakeAwayFromPosition(SnakeRefsCore targetSnake, Vector3 positionToAvoid)
        {
            var position = managersRefs.EnergySpawnManager.GetRandomPosition();
            // Comparing squared distances avoids a square root. For example, a nearbyDistance of
            // 15 becomes 225.
            var nearbyDistance_squared = nearbyDistance * nearbyDistance;

            // The first sample at least nearbyDistance away ends the loop. If every try is too
            // close, the sample drawn on the last pass is used without being checked.
            for (int i = 0; i < forLoopTries; i++)
            {
                var isNearby = false;

                var deltaDiff = positionToAvoid - position;
                var distance_squared = deltaDiff.sqrMagnitude;

                if (distance_squared < nearbyDistance_squared)
                {
                    isNearby = true;
                }

                if (!isNearby)
                {
                    break;
                }

                position = ManagersRefs.instance.EnergySpawnManager.GetRandomPosition();
            }

            targetSnake.snakeModule.MoveSnakeToImmediate(position);
        }

        public void MoveSnakeAwayFromGroundCenter(SnakeRefsCore targetSnake)
        {
            MoveSnakeAwayFromPosition(targetSnake, managersRefs.playfieldCenter.position);
        }

        [EditorButton]
        public void MoveAllAIAwayFromCenter()
        {
            for (int i = 0; i < managersRefs.snakesList.Count; i++)
            {
                var iSnake = managersRefs.snakesList[i];

                if (iSnake.IsAI())
                {
                    MoveSnakeAwayFromGroundCenter(iSnake);
                }
            }
        }

        [EditorButton]
        public void RewardedAdWatchedActions()
        {
            secondChanceUsedThisRun = true;

            var targetSnake = managersRefs.localPlayer;

            //Reset Size and stuff
            targetSnake.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
            //move to center + invincibility
            targetSnake.SnakeDestroyerModule.MakeInvinsibleFor(2f);
            // isDestroyed stays true while the snake is moved and its stats are restored, and is
            // set back to false at the end.
            targetSnake.SnakeDestroyerModule.isDestroyed = true;
            targetSnake.snakeModule.MoveSnakeToImmediate(managersRefs.playfieldCenter.position);
            CameraFollowCyborg.instance.target = targetSnake.snakeHeadModule.transform;
            CameraFollowCyborg.instance.enabled = true;
            CameraFollowCyborg.instance.ResetOffsetAndReposition();
            //Unpause snake
            targetSnake.snakeController.UnPauseSnake();

            // Kills and points saved by the destroyer module at destruction. They are read after
            // the size reset has cleared the current points.
            var beforeDestroyedKillCount = targetSnake.SnakeDestroyerModule.beforeDestroyedKillCount;
            var beforeDestroyedPoints = targetSnake.SnakeDestroyerModule.beforeDestroyedPoints;


            AddPointsAndKillsStepByStep(targetSnake, beforeDestroyedPoints, beforeDestroyedKillCount);


            targetSnake.SnakeDestroyerModule.MakeInvinsibleFor(2f);
            targetSnake.SnakeDestroyerModule.isDestroyed = false;
            targetSnake.SnakeDestroyerModule.ResetLostStatus();

            OneMethodGUITopNotification.instance.ShowNotificationDefaultDuration(null, "You got a second chance !");
        }

        public void AddPointsAndKillsStepByStep(SnakeRefsCore targetSnake, long beforeDestructionPoints , int beforeDestructionKillCount)
        {
            for (int i = 0; i < beforeDestructionKillCount; i++)
            {
                // Each pass writes the full saved count, not one kill at a time, and then
                // refreshes the kill GUI.
                targetSnake.ioPlayerData.KillCount = beforeDestructionKillCount;
                targetSnake.snakeKillModule.UpdateGUI();
            }

            // Points come back in 100-point chunks plus the rest. For example, 1234 gives 12 calls
            // of 100 and then one call of 34.
            const float chunk = 100;
            var chunksCount = (int)(beforeDestructionPoints / chunk);
            var remainedPoints = (long)(beforeDestructionPoints - chunksCount * chunk);

            for(int i = 0; i < chunksCount; i++)
            {
                targetSnake.ioPlayerData.AddPoints((long)chunk , true);
            }

            targetSnake.ioPlayerData.AddPoints(remainedPoints , true);
        }
	}
}
