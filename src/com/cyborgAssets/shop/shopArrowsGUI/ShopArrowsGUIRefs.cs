/*
 * Holds the shared references for the arrow shop components: the item container, the achievement
 * panel and the shop button notification.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using UnityEngine;

namespace Assets.com.cyborgAssets.shop.shopArrowsGUI
{
    public class ShopArrowsGUIRefs : MonoBehaviour
    {
        public ShopItemsContainer shopItemsContainer;
        public ShopArrowsAchievementModule shopArrowsAchievementModule;
        public OneMethodGUIButtonNotification shopButtonNotification;
    }
}
