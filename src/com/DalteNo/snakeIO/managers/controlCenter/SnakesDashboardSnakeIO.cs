/*
 * Pushes one AI tuning value to every snake in ManagersRefs.snakesList, which ManagersRefs.Awake
 * fills with the snakes tagged Player. Each setter loops the whole list and overwrites one
 * snakeModule field, so snakes added to the list later keep their old values.
 */
using Assets.com.DalteNo.snakeIO.snake;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.controlCenter
{
    /// <summary>
    /// Has topics similar to real dashbaord arrangement
    /// </summary>
    public class SnakesDashboardSnakeIO : MonoBehaviour
    {
        //--- refs, should be sorted alphabetically
        public ManagersRefs managersRefs;
        //--- refs

        #region ------------------------------ snake modules ------------------------------

        public void SetAIMaxSpeed( float newAIMaxSpeed)
        {
            // The same value goes to every entry with no per-snake variation or range check, so a
            // zero or negative speed is passed through unchanged.
            List<SnakeRefsCore> list = managersRefs.snakesList;
            foreach (SnakeRefsCore item in list)
            {
                item.snakeModule.AIMaximumSpeed = newAIMaxSpeed;
            }
        }

        public void SetAIDefaultTurnSpeed(float newTurnSpeed)
        {
            List<SnakeRefsCore> list = managersRefs.snakesList;
            foreach (SnakeRefsCore item in list)
            {
                item.snakeModule.AI_DEFAULT_TOUCH_ROTATION_SPEED = newTurnSpeed;
            }
        }
        
        public void SetAIEscapeTurnSpeed(float newEscapeTurnSpeed)
        {
            List<SnakeRefsCore> list = managersRefs.snakesList;
            foreach (SnakeRefsCore item in list)
            {
                item.snakeModule.AI_ESCAPE_ROTATION_SPEED = newEscapeTurnSpeed;
            }
        }

        #endregion ------------------------------ snake modules ------------------------------
    }
}
