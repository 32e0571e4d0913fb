/*
 * Applies the EasierV1 difficulty cohort. TryCohortActions reads the VoodooSauce player cohort
 * and, only on an exact match, writes the inspector speeds into the snake module of every snake in
 * managersRefs.snakesList. Other cohorts only log and leave the snakes as they are.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;

namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_Easier : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------

        [Header("Max speed")]
        public float playerMaxSpeed = 17;
        public float aiMaxSpeed = 15.5f;

        [Header("Turn speed")]

        public float playerTurnSpeed = 500;

        public float aiEscapeTurnSpeed = 200;
        public float aiDefaultTurnSpeed = 300;
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions

        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            // Exact, case-sensitive comparison; a null cohort also takes the else branch.
            if (cohort == "EasierV1")
            {

                Debug.LogFormat("will change difficulty, cohorot = {0}------------------------------------------------------------------", cohort);

                MakeGameEasier();
            }
            else
            {
                Debug.LogFormat("will NOT modify difficulty, cohorot = {0}------------------------------------------------------------------", cohort);
            }
        }
        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        void MakeGameEasier()
        {
            var snakesList = managersRefs.snakesList;
            // Every snake, player or AI, gets both the player and the AI values; this runs once,
            // so snakes added to the list afterwards keep their own speeds.
            foreach (var snakeRefs in snakesList)
            {

                //---
                snakeRefs.snakeModule.maximumSpeed = playerMaxSpeed;
                snakeRefs.snakeModule.AIMaximumSpeed = aiMaxSpeed;
                
                //----
                snakeRefs.snakeModule.SetTouchRotationSpeed(playerTurnSpeed);
                snakeRefs.snakeModule.AI_ESCAPE_ROTATION_SPEED = aiEscapeTurnSpeed;
                snakeRefs.snakeModule.AI_DEFAULT_TOUCH_ROTATION_SPEED = aiDefaultTurnSpeed;

            }
        }
    }
}
