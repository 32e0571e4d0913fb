/*
 * A state that moves the snake straight ahead on every update while still turning off walls. It
 * never changes state itself, so another caller must switch away from it.
 */
using Assets.com.cyborgAssets.finiteStateMachine.simpleFSM;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeAI
{
    public class MoveForwardState : MonoBehaviour, ISimpleStateCyborg
    {
        public SimpleStateMachineCyborg simpleStateMachineCyborg;
        public SnakeAIModule snakeAIModule;

        #region statesEssentials
        public void Enter(SimpleStateMachineCyborg _simpleStateMachineCyborg)
        {
            simpleStateMachineCyborg = _simpleStateMachineCyborg;
        }
        public void Execute()
        {
            snakeAIModule.MoveForward();
            // The wall result is ignored, so a forward move and a wall turn can both be issued in
            // one update.
            snakeAIModule.RotateAwayFromWalls();
        }
        public void Exit()
        {

        }
        #endregion
    }
}
