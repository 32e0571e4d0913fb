/*
 * Dresses the menu snake in a shop skin and reparents its real body parts onto the animator's part
 * parents. While enabled, it listens to ShopItems.TemporarySelectedItemChanged so that browsing
 * the shop previews each skin. On disable it unsubscribes and restores the original materials.
 * ApplySkin clears any black overlay, pauses head movement, applies the skin, snaps the parts into
 * place and restarts the head. It then paints the snake black again if the given shop item is
 * still locked.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.com.cyborgAssets.shop;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
	/// Description of MenuSnakeSkinModule.
	/// </summary>
	public class MenuSnakeSkinModule : MonoBehaviour
    {
        public MenuSnakeManager menuSnakeManager;
        public SnakeRefsCore snakeRefsCore;
        public Transform snakePartsParent;
        public Transform headTransform;
        public Transform pointToLookAt;
        /// <summary>
        /// Placeholder parts placed in the editor. Their count caps how many real body parts
        /// ApplySkin reparents, and Start hides the first child of each one.
        /// </summary>
        public List<Transform> bodyPartsList;

        public SnakeSkinSO testSkin;
        [Tooltip("Auto disables the edit time snake ( editor snake that serves as a visual reference )")]
        public bool autoDisableEditingSnake = true;

        private void Start()
        {
            if (autoDisableEditingSnake)
            {
                for (int i = 0; i < bodyPartsList.Count; i++)
                {
                    var child = bodyPartsList[i].GetChild(0);

                    if (child == null) { continue; }

                    child.gameObject.SetActive(false);
                }
            }
        }

        private void OnEnable()
        {
            ShopItems.TemporarySelectedItemChanged += OnTemporarySkinChanged;
        }

        private void OnDisable()
        {
            ShopItems.TemporarySelectedItemChanged -= OnTemporarySkinChanged;
            // Restoring materials on disable keeps a black locked-skin preview from staying on the
            // snake after the menu closes.
            menuSnakeManager.menuSnakeBlackBodyModule.SetSnakeMaterialOriginal();
        }

        [EditorButton]
        void OnTemporarySkinChanged()
        {
            var skinShopItem = menuSnakeManager.managersRefs.shopItems.GetTemporarySelectedItem();

            var skin = skinShopItem.snakeIOSkinSO;

            // A temporary selection without a skin asset is logged and ignored, so the snake keeps
            // whatever skin it already had.
            if (skin == null)
            {
                Debug.LogError($"temporary selected item is null, will do nothing, this shouldn't happen");
                return;
            }

            ApplySkin(skin, skinShopItem);
        }

        [EditorButton]
        public void ApplySelectedShopSkin()
        {
            var skinShopItem = menuSnakeManager.managersRefs.shopItems.GetSelectedItem();

            var skin = skinShopItem.snakeIOSkinSO;

            ApplySkin(skin, skinShopItem);
        }

        [EditorButton]
        public void ApplyTemporarySelectedSkin()
        {
            var skinShopItem = menuSnakeManager.managersRefs.shopItems.GetTemporarySelectedItem();

            var skin = skinShopItem.snakeIOSkinSO;

            if (skin == null)
            {
                Debug.LogError($"temporary selected item is null, will return");
                return;
            }

            ApplySkin(skin, skinShopItem);
        }

        public void ApplySkin(SnakeSkinSO skin , ShopSingleItem shopItem = null)
        {
            // The original materials are restored first so a black overlay from an earlier locked
            // preview is cleared. Black is applied again at the end only if this item is locked.
            menuSnakeManager.menuSnakeBlackBodyModule.SetSnakeMaterialOriginal();
            // Head movement stays stopped while the parts are reparented and starts again only
            // after the loop.
            menuSnakeManager.menuSnakeAnimator.DisableHeadMovement();

            snakeRefsCore.snakeModule.pointToLookAtGradually = pointToLookAt;

            snakeRefsCore.snakeSkinModule.ApplySkin(skin);

            for (int i = 0; i < snakeRefsCore.snakeModule.bodyParts.Count; i++)
            {
                // Extra real parts are logged one by one and left unparented. For example, 12 body
                // parts against 10 placeholders logs errors for indexes 10 and 11.
                if (i >= bodyPartsList.Count)
                {
                    Debug.LogError("Menu snake parts are more than prepared parts, create more temporary parts in the editor( that simply act as position reference )");
                }
                else
                {
                    var bodyPartParent = menuSnakeManager.menuSnakeAnimator.bodyPartsParents[i];

                    snakeRefsCore.snakeModule.bodyParts[i].SetParent(bodyPartParent);
                    // Zeroing the local position and rotation puts each part exactly on its
                    // parent's pivot, so the animated parent alone decides its pose.
                    snakeRefsCore.snakeModule.bodyParts[i].localPosition = Vector3.zero;
                    snakeRefsCore.snakeModule.bodyParts[i].localRotation = Quaternion.identity;
                }
            }

            menuSnakeManager.menuSnakeAnimator.StartHeadMovement();
            // When no shop item is passed (the default), the lock check is skipped and the skin
            // always shows in full color.
            if (shopItem != null)
            {
                if (!shopItem.savedData.isUnlocked)
                {
                    menuSnakeManager.menuSnakeBlackBodyModule.SetSnakeMaterialBlack();
                }
            }
        }
    }
}
