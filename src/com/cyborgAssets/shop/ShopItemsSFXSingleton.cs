/*
 * A singleton MonoBehaviour that survives scene loads and plays a priority sound whenever
 * ShopItems raises UnlockedNewItem.
 */
using Assets.com.cyborgAssets.sfx;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using UnityEngine;

namespace Assets.com.cyborgAssets.shop
{

    public class ShopItemsSFXSingleton : MonoBehaviour
    {
        private static ShopItemsSFXSingleton instance;

        private void Awake()
        {
            // The first instance is kept across scene loads; a later copy disables itself, leaving
            // the first as the only active one.
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
            {
                this.enabled = false;
            }
        }

        private void OnEnable()
        {
            // The static event holds this handler until OnDisable removes it, so each subscribe is
            // paired with an unsubscribe.
            ShopItems.UnlockedNewItem += OnUnlockedNewItem;
        }

        private void OnDisable()
        {
            ShopItems.UnlockedNewItem -= OnUnlockedNewItem;
        }

        private void OnUnlockedNewItem(ShopSingleItem _shopSingleItem)
        {
            // The unlocked item is ignored, so every unlock plays the same sound.
            ClaireSFX.TryPlayImportantSFX(SFXCollection2D.instance.newCharacter_moveItRight, ClairePriority.NEW_CHARACTER);
        }
    }
}
