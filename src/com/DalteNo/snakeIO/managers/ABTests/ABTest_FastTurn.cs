/*
 * Sets the local player's touch rotation speed to 500 when the VoodooSauce cohort is exactly
 * FastTurn; any other cohort only logs.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_FastTurn : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions
        [EditorButton]
        public void TryCohortActions()
        {
            // Read on each call, so the decision follows whatever cohort VoodooSauce reports at
            // that moment.
            string cohort = VoodooSauce.GetPlayerCohort();

            // Only the local player changes, and AI snakes keep their turn speeds; 500 equals
            // ABTest_Easier's default playerTurnSpeed.
            if (cohort == "FastTurn")
            {

                Debug.LogFormat("will turn fast, cohorot = {0}------------------------------------------------------------------", cohort);

                MakePlayerTurnFast(); 
            }
            else
            {
                Debug.LogFormat("won't change turn speed, cohorot = {0}------------------------------------------------------------------", cohort);
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        void MakePlayerTurnFast()
        {
            //---- 
            managersRefs.localPlayer.snakeModule.SetTouchRotationSpeed( 500);

        }

    }

}
