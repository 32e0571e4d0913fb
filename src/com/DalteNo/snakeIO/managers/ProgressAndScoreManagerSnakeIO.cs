/*
 * Turns raw scores into progress ratios against targetScore and pushes them to the level progress
 * bar and the points achievement. Start resets the score to 0 and draws the bar with the stored
 * best ratio. For example, with targetScore 20000, 5000 points gives a ratio of 0.25.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.score.olScore;
using Assets.com.DalteNo.snakeIO.snake;
using I2.Loc;
using UnityEngine;
using UnityEngine.Serialization;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// Description of ProgressAndScoreManagerSnakeIO.
    /// </summary>
    public class ProgressAndScoreManagerSnakeIO : MonoBehaviour
    {
        /// <summary>
        /// Denominator of every ratio here. A value of 0 would make the float divisions give
        /// infinity or NaN.
        /// </summary>
        public long targetScore = 20000;
        public long testScore = 10;

        private void Start()
        {
            // Every run starts from zero score, which also redraws the bar and resets the
            // achievement value.
            UpdatePlayerScore(0);

            var highscore = OLScoreManager.instance.Highscore;

            var highScoreRatio = highscore / (float)targetScore;


            OneMethodGUILevelProgressBar.instance.UpdateProgressBar(0, highScoreRatio);
        }

        public float GetProgressRatioFromPoints(long points)
        {
            var ratio = (float)points / targetScore;

            return ratio;
        }

        public float GetProgressRatio()
        {
            var score = OLScoreManager.instance.Score;
            var ratio = (float)score / targetScore;

            return ratio;
        }

        public float GetBestRatio()
        {
            var bestScore = OLScoreManager.instance.Highscore;

            var ratio = bestScore / (float)targetScore;

            return ratio;
        }

        public void UpdatePlayerScore(long newPoints)
        {
            OLScoreManager.instance.SetScore(newPoints);

            var ratio = newPoints / (float)targetScore;
            var ratioBest = GetBestRatio();

            OneMethodGUILevelProgressBar.instance.UpdateProgressBar(ratio, ratioBest);

            // The ratio is truncated to a whole percent and is not capped. For example, 5000/20000
            // sends 25, and 30000 points sends 150.
            ManagersRefs.instance.shopItems.SetPointsOfAchievementTypeNoSave("Points_Achievement", (int)(ratio * 100));
        }
    }
}
