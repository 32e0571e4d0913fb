/*
 * Chooses which ground skin is shown. Start applies the ground and energy A/B test cohorts, then
 * activates defaultSkin. LocalPlayerPlayButtonActions switches to a random different skin on the
 * first press for a returning player, and afterwards once per changeSkinEveryLosses presses. It
 * saves a played-before flag with SaveGame after each counted press.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using SaveGame = BayatGames.SaveGameFree.SaveGame;
using Assets.com.DalteNo.snakeIO.managers.ABTests;

namespace Assets.com.DalteNo.snakeIO.groundSkins
{
    public class GroundSkinsManager : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------------------------------------
        public ManagersRefs managersRefs;

        [Tooltip("Can be null, setting it ensures a random skin ( not a duplicate skin )")]
        public GroundSkin defaultSkin;
        public bool disableDefaultSkinSystem;

        public bool disableRandomSkinSystem;

        /// <summary>
        /// With 3, the counter runs 1, 2, 3; the fourth press takes it to 4, resets it to 1 and
        /// changes the skin, so changes land on presses 4, 7, 10.
        /// </summary>
        public int changeSkinEveryLosses = 3; // 3 is very frequent to prevent burnout

        //-------------------------------------------------------------------------------------------------------------------------
        [Header("Public for debug")]
        public int playButtonCount = 0;

        //------ actions with prefs - persistant
        public bool playerPlayedBefore = false;
        //------
        //-------------------------------------------------------------------------------------------------------------------------

        void Start()
        {
            // Runs before the default skin is activated, so removed grounds and replaced energy
            // groups are already in place when ActivateSkin reads them.
            managersRefs.newGroundsABTestManager.TryCohortActions();
            managersRefs.aBTest_RemoveNewEnergy_SnakeIO.TryCohortActions();

            if (defaultSkin != null && disableDefaultSkinSystem == false)
            {
                managersRefs.groundSkinsModule.ActivateSkin(defaultSkin);
            }


        }


        //-------------------------------------------------------------------------------------------------------------------------
        //--------------------- PERSISTANT ACTIONS
        //-------------------------------------------------------------------------------------------------------------------------
        public bool startWasPressed = false;
        [EditorButton]
        public void LocalPlayerPlayButtonActions()
        {
            // When disabled, neither the counter nor the saved flag is updated.
            if (disableRandomSkinSystem)
            {
                return;
            }

            //------------
            playerPlayedBefore = SaveGame.Load<bool>("PlayerPlayedBefore_menu", false);

            // Only on this component's first press, and only if the flag was already saved true;
            // the flag is saved at the end, so the very first press ever keeps the current skin.
            if (playerPlayedBefore == true && startWasPressed == false)
            {
                //------------
                ManagersRefs.instance.groundSkinsModule.ActivateSkinRandomDifferent();
                //------------
            }

            //------------
            playButtonCount++;
            if (playButtonCount > changeSkinEveryLosses)
            {
                playButtonCount = 1;


                //------------
                managersRefs.groundSkinsModule.ActivateSkinRandomDifferent();
            }

            startWasPressed = true;

            //---
            SaveGame.Save<bool>("PlayerPlayedBefore_menu", true);
        }

        //-------------------------------------------------------------------------------------------------------------------------

    }
}
