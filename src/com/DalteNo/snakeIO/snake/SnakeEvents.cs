/*
 * Static hub for the local player's skin-change event. The launcher notifies subscribers and does
 * nothing when there are none.
 */
using Assets.com.DalteNo.snakeIO.managers;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeEvents
    {
        public static event Action LocalPlayerChangedSkin;

        [EditorButton]
        public static void LaunchLocalPlayerChangedSkin()
        {
            LocalPlayerChangedSkin?.Invoke();
        }
    }
}
