/*
 * Tracks the kill count in this snake's player data and shows it in the GUI as "x" followed by the
 * number. GUI, score-up, flash and vibration feedback go to the local player, and other snakes
 * only flash when flashAllSnakeBodiesWhite is set.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using System.Text;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeKillModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        // not fully implemented, will produce errors except for dragon snake,
        // the main issue is that bodyParts don't have reference to the main body material
        [Header("Flashing body")]
        [TextArea()]
        public string note1 = "Not fully implemented, will produce errors except for dragon snake, documented in oneNote > snakeIO > all > publishers > before release   , the main issue is that bodyParts don't have reference to the main body material";
        public bool flashPlayerBodyWhite;
        public bool flashAllSnakeBodiesWhite;


        StringBuilder stringBuilder;
        [TextArea()] public string note = "Killer moduler called on killer snake by destroyed snake, destroyerModule is called on destroyed snake by SnakeHeadCollision.cs";
        private void Awake()
        {
            // Created in Awake so it exists before Start and any RegisterKill call use UpdateGUI.
            stringBuilder = new StringBuilder();
        }

        private void Start()
        {
            // Shows the starting count once for the local player.
            if (snakeRefsCore.IsLocalPlayer())
                UpdateGUI();
        }


        public void RegisterKill(SnakeRefsCore killedSnake)
        {
            // The count goes up on this killer snake whether or not the killed snake is known.
            snakeRefsCore.ioPlayerData.KillCount++;

            if (snakeRefsCore.IsLocalPlayer())
            {
                UpdateGUI();

                // A null killed snake skips only the coloured score-up; the GUI and vibration
                // still run.
                if (killedSnake != null)
                {
                    Color killedSnakeColor = killedSnake.snakeSkinModule.selectedSkin.color;
                    ManagersRefs.instance.scoreUpManagerSnakerIO.ShowKillScoreup(killedSnakeColor);
                }

                if (flashPlayerBodyWhite)
                    snakeRefsCore.snakeFlashBodyModule.FlashSnakeBodyWhite();


                // ==  manage vibrations
                ManagersRefs.instance.vibrationManagerSnakeIO.KillVibrate();

            }
            else if (flashAllSnakeBodiesWhite)
                snakeRefsCore.snakeFlashBodyModule.FlashSnakeBodyWhite();

        }

        public void ResetKillCount()
        {

            snakeRefsCore.ioPlayerData.KillCount = 0;

            if (snakeRefsCore.IsLocalPlayer())
                UpdateGUI();


        }

        public void UpdateGUI()
        {
            // Length must be cleared before Capacity, because setting Capacity below the current
            // Length throws. The result for three kills is "x3".
            stringBuilder.Length = 0;
            stringBuilder.Capacity = 0;
            int killCount = snakeRefsCore.ioPlayerData.KillCount;
            stringBuilder.Append("x" + killCount);

            OneMethodGUILevelProgressBar.instance.UpdateKillCount(stringBuilder.ToString());
        }
    }
}
