/*
 * On a one-second timer, ranks all snakes by points, moves the crown to the leader, aims the
 * offscreen indicator and fills the in-game scoreboard rows. allPlayers refers to the same list
 * object as ManagersRefs.instance.snakesList, so sorting here reorders that shared list too. Each
 * row reads "percentage name", where the percentage is the snake's points over the progress
 * manager's targetScore. The GUI's row count limits the rows shown, but a low-ranked local player
 * is still placed in the last row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.cyborg3dParty.offscreenIndicator;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.cyborgAssets.utils.strings;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using I2.Loc;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Assets.com.DalteNo.snakeIO.managers
{
	/// <summary>
    /// Description of ScoreBoardManagerSnakeIO.
    /// </summary>
    public class ScoreBoardManagerSnakeIO : MonoBehaviour
	{
        [Header("Crown")]
        public bool disableCrownSystem = false;
        [Header("Offscreen indicator")]
        public bool enableOffscreenIndicator = true;
        public bool enableSecondLargetSnakeIndicator = true;
        [Tooltip("Offscreen indicator will be shown after this score percentage")]
        public float crownOffscreenIndicatorRatioThreshold = 0.01f;
        [Header("Snakes sorted list")]
        public List<SnakeRefsCore> allPlayers;

        /// <summary>
        /// One builder reused for every row; its Length is reset to 0 before each row is built.
        /// </summary>
        private StringBuilder stringBuilder;
        private Timer updateTimer;

        private void Awake()
        {
            stringBuilder = new StringBuilder();
        }

        private void Start()
        {
            allPlayers = ManagersRefs.instance.snakesList;

            Timer.Cancel(updateTimer);
            // The timer created here is what keeps calling UpdateScores;
            // CancelUpdateTimer__________TrailerONLY stops it.
            updateTimer = Timer.Register(1f, UpdateScores, null, true, false, this);
        }

        public void CancelUpdateTimer__________TrailerONLY()
        {
            Timer.Cancel(updateTimer);
        }


        [EditorButton]
        public void UpdateScores()
        {
            // Comparing y to x gives a descending order, so index 0 holds the highest score.
            // List.Sort is not stable, so tied snakes may swap places between updates.
            allPlayers.Sort((x, y) => y.ioPlayerData.GetPoints().CompareTo(x.ioPlayerData.GetPoints()));

            // The sort has already happened at this point, so the shared list is still reordered
            // even when the GUI is missing.
            if (OMGUI_SnakeIO_InGameScoreBoard.instance == null)
            {
                Debug.LogError("scoreboard gui instance is null, will return");
                return;
            }
            if (OMGUI_SnakeIO_InGameScoreBoard.instance.list == null)
            {
                Debug.LogError("scoreboard GUI LIST IS NULL, will return");
                return;
            }

            var UI_list = OMGUI_SnakeIO_InGameScoreBoard.instance.list;

            SnakeRefsCore snake;
            Color color;
            string playerName;
            float points_ratio;
            string percentageText;
            long points;
            string finalString;

            var playerIndex = -1;

            // The crown moves only when the leader changes. The previous crown holder's crown
            // object is turned off before the new leader's is turned on and recorded.
            if (!disableCrownSystem && CrownModuleCyborg.lastActiveInstance != allPlayers[0].snakeHeadModule.crownModuleCyborg)
            {
                if (CrownModuleCyborg.lastActiveInstance != null)
                {
                    CrownModuleCyborg.lastActiveInstance.gameObject.SetActive(false);
                }
                allPlayers[0].snakeHeadModule.crownModuleCyborg.gameObject.SetActive(true);
                CrownModuleCyborg.lastActiveInstance = allPlayers[0].snakeHeadModule.crownModuleCyborg;
            }


            if (enableOffscreenIndicator)
            {
                var indicatorSnake = allPlayers[0];

                var indicatorCrownColor = OffScreenIndicatorCyborg.instance.crownColorGold;
                
                // When the local player leads, the indicator targets the second snake in silver
                // instead of the leader in gold. This needs at least two snakes in the list.
                if (enableSecondLargetSnakeIndicator && allPlayers[0].IsLocalPlayer())
                {
                    indicatorSnake = allPlayers[1];
                    indicatorCrownColor = OffScreenIndicatorCyborg.instance.crownColorSilver;
                       
                }

                var indicatorScore = indicatorSnake.ioPlayerData.GetPoints();
                var indicatorScoreRatio = ManagersRefs.instance.progressAndScoreManager.GetProgressRatioFromPoints(indicatorScore);


                // Below the threshold, the indicator is hidden rather than pointing at a small
                // snake.
                if (indicatorScoreRatio >= crownOffscreenIndicatorRatioThreshold)
                {
                    OffScreenIndicatorCyborg.instance.SetTarget(indicatorSnake.snakeHeadModule.transform, indicatorSnake.snakeSkinModule.selectedSkin.color , indicatorCrownColor);
                    OffScreenIndicatorCyborg.instance.ShowIfHidden();
                }
                else
                {
                    OffScreenIndicatorCyborg.instance.HideIfShow();
                }
            }

            for (int i = 0; i < allPlayers.Count; i++)
            {
                if (i >= allPlayers.Count)
                {
                    break;
                }
                // The local player's rank is recorded before the row-count check, so it is found
                // even when the player is ranked past the visible rows.
                if (allPlayers[i].playerType == PlayerType.LocalPlayer)
                {
                    playerIndex = i;
                }
                // Snakes ranked beyond the GUI row count get no row of their own.
                if (i >= UI_list.Count)
                {
                    continue;
                }

                snake = allPlayers[i];

                color = snake.ioPlayerData.playerColor;
                playerName = snake.ioPlayerData.playerName;
                points = snake.ioPlayerData.GetPoints();
                points_ratio = ManagersRefs.instance.progressAndScoreManager.GetProgressRatioFromPoints(points);
                percentageText = StringFormatterCyborg.GetPercentage_DD_FF(points_ratio);
                stringBuilder.Length = 0;
                finalString = stringBuilder.Append(percentageText).Append(" ").Append(playerName).ToString();

                UI_list[i].SetColorAndText(finalString, color);
            }

            // A local player at index 4 or lower in the ranking overwrites the last GUI row. For
            // example, with 5 rows and the player at index 7, row 4 shows the player instead of
            // the fifth-placed snake.
            if (playerIndex > 3)
            {
                snake = allPlayers[playerIndex];

                color = snake.ioPlayerData.playerColor;
                playerName = snake.ioPlayerData.playerName;
                points = snake.ioPlayerData.GetPoints();
                points_ratio = ManagersRefs.instance.progressAndScoreManager.GetProgressRatioFromPoints(points);
                percentageText = StringFormatterCyborg.GetPercentage_DD_FF(points_ratio);
                stringBuilder.Length = 0;
                finalString = stringBuilder.Append(percentageText).Append(" ").Append(playerName).ToString();

                UI_list[UI_list.Count - 1].SetColorAndText(finalString, color);
            }
        }
    }
}
