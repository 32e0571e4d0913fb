/*
 * For the RemoveNewGrounds cohort, removes each ground in groundsToRemove from
 * groundSkinsModule.list, so random, next and previous selection no longer pick them;
 * GroundSkinsManager.Start calls this before activating the default skin.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.groundSkins;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class NewGroundsABTestManager : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------

        public List<GroundSkin> groundsToRemove;

        
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions
        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            if (cohort == "RemoveNewGrounds")
            {
                Debug.LogFormat("removing  new grounds, cohorot = {0}-------------------", cohort);

                RemoveNewGrounds();
            }
            else
            {
                Debug.LogFormat("Will NOT modify grounds, cohorot = {0}-------------------", cohort);
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        void RemoveNewGrounds()
        {
            List<GroundSkin> grounds = managersRefs.groundSkinsModule.list;

            //-----
            for (int i = 0; i < groundsToRemove.Count; i++)
            {
                // List.Remove drops only the first matching entry and ignores grounds that are not
                // in the list; a removed skin can still be activated directly, and ActivateSkin
                // hides it afterwards even though it is no longer listed.
                grounds.Remove( groundsToRemove [i] );
            }
        }
    }

}
