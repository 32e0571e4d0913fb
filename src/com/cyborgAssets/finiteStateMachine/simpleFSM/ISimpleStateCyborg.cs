/*
 * Contract for a state in a simple state machine, with hooks to enter (given the owning machine),
 * execute and exit.
 */
using UnityEngine;
namespace Assets.com.cyborgAssets.finiteStateMachine.simpleFSM
{
    public interface ISimpleStateCyborg 
    {
        void Enter(SimpleStateMachineCyborg _simpleStateMachineCyborg)
          ;
        void Execute()
          ;
        void Exit()
          ;
    }
}
