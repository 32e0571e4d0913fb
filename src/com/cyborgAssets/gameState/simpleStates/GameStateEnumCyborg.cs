/*
 * Lists the game phases: waiting for the first input, playing, paused and lost.
 */
using UnityEngine;
namespace Assets.com.cyborgAssets.gameState.simpleStates
{
    public enum GameStateEnumCyborg
    {
        waitingForFirstInput,
        playing,
        paused,
        lost,
    }
}
