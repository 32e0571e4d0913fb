using UnityEngine;

namespace Assets.com.cyborgAssets.shop.utils
{
    //to ensure saving data on hiding shop scene
    public class SaveShopItemsDataOnEnable : MonoBehaviour
    {
        public ShopItems shopItems;

        /// <summary>
        /// Saves whenever this object is enabled, tying persistence to the lifetime of the shop
        /// scene.
        /// </summary>
        private void OnEnable()
        {
            shopItems.SaveAllData();
        }
    }
}
