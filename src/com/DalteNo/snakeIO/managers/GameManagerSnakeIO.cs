/*
 * Starts a game session. On enable it listens to the StartGamePlay event and stops listening on
 * disable; in Start it sets the frame rate, runs the used-to and A/B cohort steps in a fixed
 * order, turns automatic physics transform syncing on, hides the banner black bar for premium
 * users, and may launch gameplay itself.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborgAssets.packs.ioPack.eat;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class GameManagerSnakeIO : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        public bool editorImmediateStartGamePlay = true;

        public bool testAutoStartGame=true;

        public int targetFPS = 60;

        // Use this for initialization
        void OnEnable()
        {
            GameEventsCyborg.StartGamePlay += OnStartGamePlay;

        }

        // Use this for deinitialization
        void OnDisable()
        {

            GameEventsCyborg.StartGamePlay -= OnStartGamePlay;

            if (Application.platform == RuntimePlatform.Android && enabled && !enabled)
            {
                Debug.LogError("This shouldn't be called, only included so unity include android vibrate permission");
                Handheld.Vibrate();
            }

        }

        [EditorButton]
        private void TestLaunchOnStartGamePlay()
        {
            GameEventsCyborg.LaunchStartGamePlay();
        }

        void OnStartGamePlay()
        {

        }

        [EditorButton]
        /// <summary>
        /// Used in VoodooSauce::StartGame since it won't launch events
        /// </summary>
        public void LaunchStartGamePlay()
        {
            GameEventsCyborg.LaunchStartGamePlay();
        }

        // Use this for initialization
        void Start()
        {
            // Assigns only when it differs; targetFPS is 60 by default.
            if(Application.targetFrameRate!=targetFPS)
            {
                Application.targetFrameRate = targetFPS;
            }

            managersRefs.usedToManager_PlayerTurn.StartMine();

            managersRefs.usedToModule_multipleEnergySkins.TryUsedTo();

            managersRefs.abTest_OldGUI.TryCohortActions();

            managersRefs.aBtest_Easier.TryCohortActions();

            managersRefs.abTest_OnlyHeadMoves.TryCohortActions();

            managersRefs.abTest_RemoveNewAISkins.TryCohortActions();

            managersRefs.abTest_FastTurn.TryCohortActions();

            // Runs after all cohort steps, so any earlier change to autoSyncTransforms, such as
            // ABTest_SyncTransforms.EnableManualSyncTransforms, is overwritten here.
            Physics.autoSyncTransforms = true;

            if (VoodooSauce.IsPremium())
            {
                OMGUI_SnakeIO_BannerAdBlackBar.instance.HideGUI();
            }

            // testAutoStartGame takes precedence: the editor flag is checked only when it is
            // false, and outside the editor gameplay starts here only through testAutoStartGame.
            if (testAutoStartGame)
            {
                GameEventsCyborg.LaunchStartGamePlay();
            }
            else if(Application.isEditor && editorImmediateStartGamePlay)
            {
                GameEventsCyborg.LaunchStartGamePlay();
            }
        }
    }
}
