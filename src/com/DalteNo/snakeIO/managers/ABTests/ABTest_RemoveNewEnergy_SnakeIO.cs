/*
 * For the RemoveNewEnergy cohort, gives every ground skin in groundSkinsModule.list the inspector
 * default energy skin group. GroundSkinsManager.Start runs this after the ground removal test and
 * before activating the default skin, so the activated skin already carries the default group.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.energy;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_RemoveNewEnergy_SnakeIO : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------

        public EnergySkinGroupSO defaultEnergySkinGroup;

        
        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions
        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            if (cohort == "RemoveNewEnergy")
            {
                Debug.LogFormat("removing  new energy, cohorot = {0}------------------------------------------------------------------", cohort);

                RemoveEnergy();
            }
            else
            {
                Debug.LogFormat("Will NOT modify energy, cohorot = {0}------------------------------------------------------------------", cohort);
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        public void RemoveEnergy()
        {
            List<GroundSkin> grounds = managersRefs.groundSkinsModule.list;

            //-----
            for (int i = 0; i < grounds.Count; i++)
            {
                // Only the stored field changes; the group reaches the energy system when
                // ActivateSkin next applies this skin, and grounds already removed from the list
                // keep their own group.
                grounds[i].energySkinGroupSO = defaultEnergySkinGroup;
            }


        }
    }

}
