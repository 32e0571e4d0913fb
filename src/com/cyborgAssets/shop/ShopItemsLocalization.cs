/*
 * Builds the shop's display text: a fixed unlocked label, an item's achievement requirement text
 * taken from its achievement type, and the unlock top-notification line, all as literal English.
 */
namespace Assets.com.cyborgAssets.shop
{
    public class ShopItemsLocalization
    {
        public const string SHOP_GUI_SELECTED = "Shop/Gui/selected";
        public const string SHOP_GUI_UNLCOKED = "Shop/Gui/Unlocked";

        public static string GetShopGUIUnlockedLocalized()
        {
            return "Unlocked ";
        }

        /// <summary>
        /// Empty if the item's achievement ID is unknown, since GetAchievementTypeByID returns
        /// null. The trailing points line is added only for summation types.
        /// </summary>
        public static string GetAchievementDescription(ShopItems _shopItems, ShopSingleItem _shopSingleItem)
        {
            AchievementType achievementType = _shopItems.GetAchievementTypeByID( _shopSingleItem.achievemntTypeUniqueSaveID );
            if (achievementType == null) return string.Empty;
            string pointsString = string.Empty;
            if (achievementType.showSumOfTotalText)
            {
                // Example: 150 collected toward 1000 gives a new line followed by " 150 / 1000".
                pointsString = "\n " + achievementType.savedData.collectedPoints.ToString() + " / " + _shopSingleItem.achievementPointsToUnlock.ToString();
            }
            
            // The parts are always joined with spaces, so the result ends in a space when
            // pointsString is empty. Example: "score", 1000, "points" give "score 1000 points ".
            return achievementType.descriptionBeforeValue + " " + _shopSingleItem.achievementPointsToUnlock.ToString() + " " + achievementType.descriptionAfterValue + " " + pointsString;
        }

        public static string GetUnlockedItemTopNotification(ShopSingleItem _shopSingleItem)
        {
            return "Unlocked " + _shopSingleItem.displayName + "!";
        }
    }

}
