/*
 * Chooses one of three main menu layouts from the VoodooSauce cohort: OldGUI, V3ArrowsGUI, or the
 * new GUI for any other value. Each activation shows one menu, hides the other two and sets the
 * menu snake's black body system. It then points OMGuiSnakeIOMainMenu.instance and
 * managersRefs.oMGuiSnakeIOMainMenu at the shown menu and copies the current tip into its label.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
namespace Assets.com.DalteNo.snakeIO.managers.ABTests
{
    public class ABTest_OldGUI : MonoBehaviour
    {
        //-------------------------------------------------------------------------------------------

        public ManagersRefs managersRefs;
        //-------------------------------------------------------------------------------------------

        public OMGuiSnakeIOMainMenu oldGUI;
        public OMGuiSnakeIOMainMenu newGUI;
        public OMGuiSnakeIOMainMenu V3ArrowsGUI;

        //-------------------------------------------------------------------------------------------
        //-------- cohorot - actions

        [EditorButton]
        public void TryCohortActions()
        {
            string cohort = VoodooSauce.GetPlayerCohort();

            if (cohort == "OldGUI")
            {

                Debug.LogFormat("will activate old gui, cohorot = {0}------------------------------------------------------------------", cohort);

                ActivateOldGUI();
            }
            else if(cohort == "V3ArrowsGUI")
            {
                Debug.LogFormat("will activate arrows gui, cohorot = {0}------------------------------------------------------------------", cohort);

                ActivateV3ArrowsGUI();
            }else
            {
                Debug.LogFormat("will use default new gui, cohorot = {0}------------------------------------------------------------------", cohort);

                // Any cohort other than the two names above, including null, gets the new GUI.
                ActivateNewGUI();
            }
        }

        //-------------------------------------------------------------------------------------------
        //-------- actions

        [EditorButton]
        void ActivateOldGUI()
        {
            newGUI.HideGUI();
            V3ArrowsGUI.HideGUI();
            oldGUI.ShowGUI();

            managersRefs.menuSnakeManager.menuSnakeBlackBodyModule.blackSystemEnabled = false;


            // Code that reads the static instance later, such as MainMenuGUISnakeIO.Start and its
            // shop flow, reaches this menu.
            OMGuiSnakeIOMainMenu.instance =oldGUI;
            managersRefs.oMGuiSnakeIOMainMenu = oldGUI;

            // The tip is copied once, at switch time.
            oldGUI.tipsLabel.text = managersRefs.tipsManagerSnakeIO.GetCurrentString();
        }

        [EditorButton]
        void ActivateNewGUI()
        {
            newGUI.ShowGUI();
            V3ArrowsGUI.HideGUI();
            oldGUI.HideGUI();

            managersRefs.menuSnakeManager.menuSnakeBlackBodyModule.blackSystemEnabled = false;


            OMGuiSnakeIOMainMenu.instance = newGUI;
            managersRefs.oMGuiSnakeIOMainMenu = newGUI;

            newGUI.tipsLabel.text = managersRefs.tipsManagerSnakeIO.GetCurrentString();

        }

        [EditorButton]
        void ActivateV3ArrowsGUI()
        {
            newGUI.HideGUI();
            oldGUI.HideGUI();
            V3ArrowsGUI.ShowGUI();

            // Only the arrows layout turns the black body system on.
            managersRefs.menuSnakeManager.menuSnakeBlackBodyModule.blackSystemEnabled = true;

            V3ArrowsGUI.noAdsButton.gameObject.SetActive(true);

            // Calls the button's Start directly, so its setup runs now on the object just
            // activated instead of waiting for Unity to call it.
            V3ArrowsGUI.noAdsButton.Start();

            OMGuiSnakeIOMainMenu.instance = V3ArrowsGUI;
            managersRefs.oMGuiSnakeIOMainMenu = V3ArrowsGUI;

            V3ArrowsGUI.tipsLabel.text = managersRefs.tipsManagerSnakeIO.GetCurrentString();

        }



    }
}
