/*
 * When the VoodooSauce cohort is exactly RemoveNewAISkins, replaces the skins list asset held by
 * managersRefs with the inspector-assigned oldSkinsList; other cohorts only log.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_RemoveNewAISkins : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------


        public SnakeSkinsListSO oldSkinsList;
        
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions
        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            // Only the reference in managersRefs changes; skins applied before this call stay as
            // they are, and only reads made afterwards see oldSkinsList.
            if (cohort == "RemoveNewAISkins")
            {
                Debug.LogFormat("will remove new ai skins, cohorot = {0}------------------------------------------------------------------", cohort);

                UseOldSkinsList();
            }
            else
            {
                Debug.LogFormat("ai skins intacted, cohorot = {0}------------------------------------------------------------------", cohort);
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        void UseOldSkinsList()
        {

            //-----
            managersRefs.snakeSkinsListSO = oldSkinsList;
        }
    }

}
