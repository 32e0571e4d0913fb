/*
 * At start, converts the best progress ratio to a whole percentage and feeds it to the shop's
 * points achievement 100 times without saving. The cast truncates, so a ratio of 0.379 gives 37.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    public class UsedToManager_ShopSkins : MonoBehaviour
    {
        
        public ManagersRefs managersRefs;


        [TextArea]
        public string note = "Set the shop to the highscore a 100 times, to unlock any new added skins that are below player highscore";


        void Start()
        {
            float bestRatio = managersRefs.progressAndScoreManager.GetBestRatio();

            int pointsPercentageRatio = (int)(bestRatio * 100);

            for (int i = 0; i < 100; i++) //events unlock skins and level thresholds
            {
                managersRefs.shopItems.SetPointsOfAchievementTypeNoSave("Points_Achievement", pointsPercentageRatio);
            }
        }

    }
}
