/*
 * Scene-wide access point for trailer tooling: one MonoBehaviour holds references to the trailer
 * manager, timeline, dashboards, profiler and editor manager, and publishes itself through a
 * static instance. Awake optionally registers that instance and fills two references by tag
 * lookup.
 */
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.managers.ABTests.syncTransforms;
using Assets.com.DalteNo.snakeIO.managers.editorManagers;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.DalteNo.snakeIO.trailer.choreographySystem;
using Assets.com.DalteNo.snakeIO.trailer.profiling;
using Assets.com.DalteNo.snakeIO.trailer.calraVo;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.trailer
{
    public class TrailerRefs : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake only when isSimpleSingleton is true; with several such objects, the last
        /// Awake to run wins.
        /// </summary>
        public static TrailerRefs instance;

        public TrailerManager trailerManager;
        public TimelineManagerTrailerSnakeIO timelineManagerTrailerSnakeIO;
        public CalraVoDashboard calraVoDashboard;
        public VoodooCameraDashboard voodooCameraDashboard;
        public TimelinePlayer timelinePlayer;
        public bool isSimpleSingleton = true;
        [Header("Auto")]
        public bool autoRefs = true;

        [Header("Temp refs")]

        public ABTest_SyncTransforms aBTest_SyncTransforms;
        [Header("Profiling")]
        public MovementProfiler_SnakerIO movementProfiler_SnakerIO;
        public GameObject tutorialCanvas;

        public EditorManagerSnakeIO editorManager;


        private void Awake()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }

            // These tag lookups overwrite any inspector values in the two fields.
            if (autoRefs)
            {
                tutorialCanvas = GameObject.FindGameObjectWithTag("TutorialCanvas_GO");
                // FindGameObjectWithTag returns null when no object has the tag, so an active
                // object tagged EditorManager is needed whenever autoRefs is on.
                editorManager = GameObject.FindGameObjectWithTag("EditorManager").GetComponent<EditorManagerSnakeIO>();
            }

        }
    }
}
