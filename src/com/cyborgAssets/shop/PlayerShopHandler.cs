/*
 * Replaces the player's displayed art with the selected shop item's prefab, at Start and whenever
 * the static SelectedItemChanged event fires. Each swap instantiates the new art at the old art's
 * position under artParent and passes it to OnUpdatePlayerArt listeners. It then removes the old
 * object and keeps the new one in playerArt for the next swap.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

namespace Assets.com.cyborgAssets.shop
{
    public class PlayerShopHandler : MonoBehaviour
    {
        public GameObject playerArt;
        public Transform artParent;
        public ShopItems shopItemsScriptableObject;

        public UpdateArtEvent OnUpdatePlayerArt;

        public bool usePrefabLocalPosition = false;

        void OnEnable()
        {
            // The event is static, so the matching unsubscribe in OnDisable is what stops a
            // disabled or destroyed handler from being invoked.
            ShopItems.SelectedItemChanged += OnSelectedItemChanged;
        }

        void OnDisable()
        {
            ShopItems.SelectedItemChanged -= OnSelectedItemChanged;
        }

        void OnSelectedItemChanged()
        {
            UpdatePlayerArtToStoreSelectedItem();
        }

        void Start()
        {
            UpdatePlayerArtToStoreSelectedItem();
        }

        [EditorButton]
        public void UpdatePlayerArtToStoreSelectedItem()
        {
            ShopSingleItem shopSingleItem = shopItemsScriptableObject.GetSelectedItem();
            if(shopSingleItem == null)
            {
                Debug.LogWarning("no selected item in shop");
                return;
            }

            // Rotation comes from the prefab and position from the current art; with
            // usePrefabLocalPosition, the prefab's local position then replaces it, relative to
            // artParent.
            GameObject newShopArt = Instantiate(shopSingleItem.artPrefab,playerArt.transform.position,shopSingleItem.artPrefab.transform.rotation,artParent);
            if(usePrefabLocalPosition)
            {
                newShopArt.transform.localPosition = shopSingleItem.artPrefab.transform.localPosition;
            }
            OnUpdatePlayerArt.Invoke(newShopArt);
            // The old art is hidden at once and destroyed at the end of the frame.
            playerArt.SetActive(false);
            Destroy(playerArt);

            playerArt = newShopArt;
        }


    }

    [Serializable]
    public class UpdateArtEvent : UnityEvent<GameObject>
    {
    }
}
