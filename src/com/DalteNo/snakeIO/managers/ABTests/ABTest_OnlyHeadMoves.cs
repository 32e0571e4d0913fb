/*
 * Switches every snake in managersRefs.snakesList to head-only movement when the VoodooSauce
 * cohort is OnlyHeadMoves, and also turns on random cast order in each snake's AI module. A second
 * editor action sets both back to body-part lerping with random cast order off.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_OnlyHeadMoves : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions
        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            // Exact string match; any other cohort leaves the snakes untouched.
            if (cohort == "OnlyHeadMoves")
            {

                Debug.LogFormat("will only move head, cohorot = {0}------------------------------------------------------------------", cohort);

                ChangeSnakesToOnlyHeadMoves();
            }
            else
            {
                Debug.LogFormat("won't change snake movement, cohorot = {0}------------------------------------------------------------------", cohort);
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        public void ChangeSnakesToOnlyHeadMoves()
        {
            List<SnakeRefsCore> snakeRefsList = managersRefs.snakesList;

            for (int i = 0; i < snakeRefsList.Count; i++)
            {
                // Movement type and AI cast order change together, one pair per snake.
                snakeRefsList[i].snakeModule.snakeMovementType = SnakeMovementEnum.onlyHeadMoves;

                snakeRefsList[i].snakeAIModule.randomCastOrderEnabled = true;
            }
        }
        
        /// <summary>
        /// TryCohortActions never calls this; it is exposed as an editor button.
        /// </summary>
        [EditorButton]
        public void ChangeSnakesToOnlyHeadMovesDisabled()
        {
            List<SnakeRefsCore> snakeRefsList = managersRefs.snakesList;

            for (int i = 0; i < snakeRefsList.Count; i++)
            {
                snakeRefsList[i].snakeModule.snakeMovementType = SnakeMovementEnum.lerpBodyParts;

                snakeRefsList[i].snakeAIModule.randomCastOrderEnabled = false;
            }
        }

    }

}
