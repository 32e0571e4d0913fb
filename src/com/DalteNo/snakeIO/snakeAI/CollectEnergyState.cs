/*
 * Drives an AI snake toward nearby energy as one state of the snake state machine. Enter takes the
 * first energy collider the module finds within its default radius as the target point. If none is
 * found, Enter switches to the wander state at once. Execute steers toward the point each update
 * and drops back to wander whenever the module turns away from another snake or a wall. Once the
 * point is reached a flag latches and the snake just moves forward, while the timer callback
 * either picks the next energy target or falls back to wander.
 */
using Assets.com.cyborgAssets.finiteStateMachine.simpleFSM;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeAI
{
    public class CollectEnergyState : MonoBehaviour, ISimpleStateCyborg
    {
        public SimpleStateMachineCyborg simpleStateMachineCyborg;
        public SnakeAIModule snakeAIModule;

        /// <summary>
        /// Duration handed to Timer.Register for the callback that looks for the next energy
        /// target.
        /// </summary>
        public float checkInterval = 0.25f;
        Vector3 pointToLookAt;
        Timer timer;
        /// <summary>
        /// Set to true in Execute on arrival and cleared only when the timer callback finds new
        /// energy, or on Exit.
        /// </summary>
        public bool reachedDestination;
        public Collider tempCollider;

        #region statesEssentials
        public void Enter(SimpleStateMachineCyborg _simpleStateMachineCyborg)
        {
            simpleStateMachineCyborg = _simpleStateMachineCyborg;
            Collider energyCollider = snakeAIModule.GetNearEnergy();
            if (energyCollider != null)
            {
                pointToLookAt = energyCollider.transform.position;
            }
            else
            {
                _simpleStateMachineCyborg.ChangeState(snakeAIModule.wanderState);
                return;
            }
            timer = Timer.Register(checkInterval, () =>
            {
                // Nothing happens while the snake is still travelling, so a new target is picked
                // only after arrival.
                if(reachedDestination == false)
                {
                    return;
                }

                tempCollider = snakeAIModule.GetNearEnergy();
                if (tempCollider != null)
                {
                    reachedDestination = false;
                    pointToLookAt = tempCollider.transform.position;
                }                
                else
                {
                    _simpleStateMachineCyborg.ChangeState(snakeAIModule.wanderState);
                    return;
                }                
            }, null, true, false, this);
        }
        public void Execute()
        {
            // Avoidance comes first: any turn away from snakes or walls ends energy collection and
            // hands control to wander.
            bool rotatedAwayFromSnakes = snakeAIModule.RotateAwayFromOtherSnakes();
            if (rotatedAwayFromSnakes)
            {
                simpleStateMachineCyborg.ChangeState(snakeAIModule.wanderState);
                return;
            }

            bool rotatedAwayFromWalls = snakeAIModule.RotateAwayFromWalls();
            if (rotatedAwayFromWalls)
            {
                simpleStateMachineCyborg.ChangeState(snakeAIModule.wanderState);
                return;
            }

            bool isAtDestination = snakeAIModule.didReachDestination(pointToLookAt);
            // Either the latch or a fresh arrival check keeps the snake in forward mode, so it
            // stops steering at the old point until the callback sets a new one.
            if (reachedDestination || isAtDestination)
            {
                reachedDestination = true;
                snakeAIModule.snakeRefsCore.snakeModule.MoveForward(false);
            }
            else
            {
                snakeAIModule.snakeRefsCore.snakeModule.Move(pointToLookAt, false, false, true);
            }            
        }
        public void Exit()
        {
            reachedDestination = false;
            // Cancels the energy re-check timer registered in Enter.
            Timer.Cancel(timer);
        }
        #endregion
    }
}
