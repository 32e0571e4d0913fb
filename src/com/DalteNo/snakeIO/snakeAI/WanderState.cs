/*
 * Wander state: the snake steers toward a randomly chosen point that a timer re-chooses, and it
 * returns to collect energy after a set delay. Enter starts with a point straight ahead and
 * registers both timers against this component; Exit cancels them. On each update the module first
 * gets the chance to turn away from other snakes or walls. If it turned, a new random point is
 * picked instead of moving; otherwise the snake moves toward the current point.
 */
using Assets.com.cyborgAssets.finiteStateMachine.simpleFSM;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeAI
{
    public class WanderState : MonoBehaviour, ISimpleStateCyborg
    {
        public SimpleStateMachineCyborg simpleStateMachineCyborg;
        public SnakeAIModule snakeAIModule;

        /// <summary>
        /// Duration given to the decision timer that re-randomizes the target.
        /// </summary>
        public float changeDecisionEvery = 0.5f;

        /// <summary>
        /// Both thresholds split one Random.value: below 0.2 turns left, 0.2 to 0.4 turns right,
        /// and the rest goes forward, giving 20%, 20% and 60% by default. Right turns happen only
        /// while turnRightThreshold is above turnLeftThreshold.
        /// </summary>
        public float turnLeftThreshold = 0.2f;
        public float turnRightThreshold = 0.4f;

        /// <summary>
        /// Delay before the timer switches back to the collect energy state.
        /// </summary>
        [Header("Change state")] public float switchToCollectEnergyAfter = 1f;

        Vector3 pointToLookAt;
        Timer decisionTimer;
        Timer collectEnergyTimer;

        #region statesEssentials
        public void Enter(SimpleStateMachineCyborg _simpleStateMachineCyborg)
        {
            simpleStateMachineCyborg = _simpleStateMachineCyborg;

            // The first target is straight ahead, so the snake keeps its heading until the first
            // decision.
            pointToLookAt = snakeAIModule.GetPointMoveForward();

            collectEnergyTimer = Timer.Register(switchToCollectEnergyAfter, () =>
            {
                simpleStateMachineCyborg.ChangeState(snakeAIModule.collectEnergyState);
            }, null, false, true, this);

            decisionTimer = Timer.Register(changeDecisionEvery, () =>
            {
                RandomizePointToLookAt();
            }, null, true, false, this);
        }

        private void RandomizePointToLookAt()
        {
            float rand = UnityEngine.Random.value;
            if (rand < turnLeftThreshold)
            {
                pointToLookAt = snakeAIModule.GetPointMoveLeft();
            }
            else if (rand < turnRightThreshold)
            {
                pointToLookAt = snakeAIModule.GetPointMoveRight();
            }
            else
            {
                pointToLookAt = snakeAIModule.GetPointMoveForward();
            }
        }

        public void Execute()
        {
            bool rotatedAwayFromSnakes = snakeAIModule.RotateAwayFromOtherSnakes();

            if(rotatedAwayFromSnakes)
            {
                RandomizePointToLookAt();
                return;
            }

            bool rotatedAwayFromWalls = snakeAIModule.RotateAwayFromWalls();
            if (rotatedAwayFromWalls)
            {
                RandomizePointToLookAt();
                return;
            }
            snakeAIModule.snakeRefsCore.snakeModule.Move(pointToLookAt, false, false, true);
        }
        public void Exit()
        {
            Timer.Cancel(decisionTimer);
            Timer.Cancel(collectEnergyTimer);
        }
        #endregion

    }
}
