/*
 * Button target that unloads the additive shop scene through the ShopItems asset held by
 * ShopGUIManager's container.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.shop.utils
{
    public class ShopCloseButton : MonoBehaviour
    {
        public void UnloadShopScene()
        {
            ShopGUIManager.instance.shopItemsContainer.shopItems.HideShopScene();
        }
    }
}
