/*
 * Gives the local player a head start worth targetPercentage of the target score: the snake is
 * made invincible for 2 seconds, the second chance manager adds the points step by step, and a top
 * notification is shown.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class LongerStartManager : MonoBehaviour
    {
        public ManagersRefs managersRefs;


        [Header("Editor")]
        
        [Tooltip("Testing whether moving a player into another player body then making him invincible, make him lose or not ( since unity is single threaded for game code, the player doesn't lose even if you make him invincible after moving him into the other player")]
        [SerializeField]
        SnakeRefsCore secondSnake;

        public float targetPercentage = 10;

        [EditorButton]
        public void StartLongerActoins()
        {
            //testing excessive scoring and how will it affect leader-board
            SnakeRefsCore snakeRefsCore = managersRefs.localPlayer;

            // E.g. 10 percent of a target score of 5000 gives 500; the cast to long drops any
            // fraction.
            long extraPoints = (long)(((targetPercentage) / 100) * managersRefs.progressAndScoreManager.targetScore);

            snakeRefsCore.SnakeDestroyerModule.MakeInvinsibleFor(2f);

            managersRefs.secondChanceManager.AddPointsAndKillsStepByStep(snakeRefsCore, extraPoints, 0);

            OneMethodGUITopNotification.instance.ShowNotificationDefaultDuration(null, "Extra 10% Start ! ");
        }
    }
}
