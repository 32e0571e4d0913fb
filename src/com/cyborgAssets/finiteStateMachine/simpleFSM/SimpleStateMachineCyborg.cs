using UnityEngine;

namespace Assets.com.cyborgAssets.finiteStateMachine.simpleFSM
{
    /// <summary>
    /// Runs one ISimpleStateCyborg at a time: ChangeState exits the old state and enters the new
    /// one, UpdateActiveState executes the active state. The owner decides when to update it.
    /// </summary>
    public class SimpleStateMachineCyborg : MonoBehaviour
    {
        ISimpleStateCyborg _activeState;

        /// <summary>
        /// The old state exits first. The new state is made active before its Enter runs, so an
        /// Enter that changes state again (no target found, go wander) is the change that stays.
        /// </summary>
        public void ChangeState(ISimpleStateCyborg _newState)
        {
            if (_activeState != null)
            {
                _activeState.Exit();
            }

            _activeState = _newState;

            if (_newState != null)
            {
                _newState.Enter(this);
            }
        }

        public void UpdateActiveState()
        {
            if (_activeState != null)
            {
                _activeState.Execute();
            }
        }
    }
}
