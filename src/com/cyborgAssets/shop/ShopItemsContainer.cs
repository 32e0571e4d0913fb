/*
 * A ScriptableObject holding one ShopItems reference, reached by ShopCloseButton through
 * ShopGUIManager.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.shop
{
    public class ShopItemsContainer : ScriptableObject
    {
        public ShopItems shopItems;
    }
}
