using Assets.com.DalteNo.snakeIO.managers;
using BayatGames.SaveGameFree;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// One snake's player stats: name, colour, points of the current run and kills. Points added
    /// here grow the snake (through the size module) and, for the local player, drive the score
    /// and progress bar. Only the local player's name is saved.
    /// </summary>
    public class IOPlayerData : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        public string playerName = "Player";
        [Tooltip("Set from the skin colour by SnakeSkinModule; used by the scoreboard")]
        public Color playerColor = Color.white;

        [Header("Save")]
        public string saveID = "IOPlayerData";

        [Header("Public for debug")]
        [SerializeField]
        long points;
        [SerializeField]
        int killCount;

        public int KillCount
        {
            get { return killCount; }
            set { killCount = value; }
        }

        #region points
        /// <summary>
        /// Adds points to the current run. With increaseSizeAndLength the size module turns them
        /// into length and size (the snake grows as it eats). For the local player the score and
        /// progress bar show the new total.
        /// </summary>
        public void AddPoints(long pointsToAdd, bool increaseSizeAndLength)
        {
            points += pointsToAdd;

            if (increaseSizeAndLength && snakeRefsCore.snakeSizeModule != null)
            {
                snakeRefsCore.snakeSizeModule.IncreaseSizAndLengthUsingPoints(pointsToAdd);
            }

            if (snakeRefsCore.IsLocalPlayer())
            {
                ManagersRefs managersRefs = snakeRefsCore.managersRefs != null ? snakeRefsCore.managersRefs : ManagersRefs.instance;
                if (managersRefs != null && managersRefs.progressAndScoreManager != null)
                {
                    managersRefs.progressAndScoreManager.UpdatePlayerScore(points);
                }
            }
        }

        public long GetPoints()
        {
            return points;
        }

        /// <summary>
        /// Only sets the value: the snake keeps its size and the score GUI is not updated.
        /// </summary>
        public void SetPoints(long newPoints)
        {
            points = newPoints;
        }
        #endregion

        #region save
        /// <summary>
        /// Loads the saved name; a name never saved keeps the current one.
        /// </summary>
        [EditorButton]
        public void LoadData()
        {
            string savedName = SaveGame.Load<string>(saveID + "_playerName", playerName);
            if (!string.IsNullOrEmpty(savedName))
            {
                playerName = savedName;
            }
        }

        [EditorButton]
        public void SaveData()
        {
            SaveGame.Save<string>(saveID + "_playerName", playerName);
        }
        #endregion
    }
}
