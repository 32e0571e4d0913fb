/*
 * Applies snake skins to one snake and keeps AI skins from matching the local player. ApplySkin is
 * the path every skin change here goes through. It swaps the head model, stores the new body
 * prefab and materials, rebuilds the body parts, sets the player color, recolors the progress bar
 * for the local player and adds the outline. AI snakes listen for local player and ground skin
 * changes and re-roll a skin that matches the local player or clashes with the ground. The local
 * player raises that event at the end of ApplySkin. The trailer methods step through the full skin
 * list by index.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.shop;
using Assets.com.DalteNo.snakeIO.enums;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeSkins
{
    public class SnakeSkinModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        /// <summary>
        /// When false, AI snakes ignore local player and ground skin changes.
        /// </summary>
        public bool localPlayerUniqueSkinEnabled;
        public SnakeSkinSO testSkin;

        public SnakeSkinSO selectedSkin;

        /// <summary>
        /// not serializeable, access in runtime
        /// </summary>
        [System.NonSerialized] public Material bodyPartMaterial;
        /// <summary>
        /// not serializeable, access in runtime
        /// </summary>
        [System.NonSerialized] public Material headMaterial;
        /// <summary>
        /// Index into the full skin list, used only by the trailer methods; it starts at -1 so the
        /// first Trailer_NextSkin lands on 0.
        /// </summary>
        int trailer_LastSelectedSkinIndex_NotReliable =-1;

        #region unity
        private void OnEnable()
        {
            SnakeEvents.LocalPlayerChangedSkin += OnUpdateSkinToPreventDuplicates;
            GroundSkinEvents.GroundSkinChanged += OnUpdateSkinToPreventDuplicates;
        }
        private void OnDisable()
        {
            SnakeEvents.LocalPlayerChangedSkin -= OnUpdateSkinToPreventDuplicates;
            GroundSkinEvents.GroundSkinChanged -= OnUpdateSkinToPreventDuplicates;
        }
        #endregion
        [EditorButton]
        void OnUpdateSkinToPreventDuplicates()
        {
            if (localPlayerUniqueSkinEnabled == false)
            {
                return;
            }

            if (snakeRefsCore.IsAI())
            {
                ChangeSkinIfSameAsLocalPlayer();
            }
        }

        public void ChangeSkinIfSameAsLocalPlayer()
        {
            if (snakeRefsCore.IsAI())
            {
                SnakeSkinSO localPlayerSkin = ManagersRefs.instance.localPlayer.snakeSkinModule.selectedSkin;

                GroundSkin lastSelectedGroundSkin = ManagersRefs.instance.groundSkinsModule.lastSelectedSkin;
                // If the local player or ground skin is not yet set, there is nothing to compare
                // against, so the AI skin is left alone.
                if(localPlayerSkin == null)
                {
                    return;
                }
                if(lastSelectedGroundSkin == null)
                {
                    return;
                }
                // Re-rolls when the AI shares the local player's skin asset or color, or shares
                // the ground's visibility color unless that color is None.
                if (selectedSkin == localPlayerSkin || selectedSkin.color == localPlayerSkin.color
                    || 
                    (selectedSkin.colorToPreventGroundVisibility == lastSelectedGroundSkin.colorToPreventVisibility
                    && selectedSkin.colorToPreventGroundVisibility != ColorsEnum.None)
                    )
                {
                    // Picks from the shuffled list using the same rules; it can return a skin that
                    // fails them if none passes within its attempt limit.
                    SnakeSkinSO unique = ManagersRefs.instance.snakeSkinsListSO.GetRandomUniqueSkin_FromPlayer_FromGround(localPlayerSkin, lastSelectedGroundSkin);

                    ApplySkin(unique);
                }
            }
        }

        #region apply skin
        [EditorButton]
        public void ApplySelectedShopSkin(bool onlyApplyIfChanged = true)
        {
            ShopSingleItem shopItem = ManagersRefs.instance.shopItems.GetSelectedItem();
            SnakeSkinSO shopSkin = shopItem.snakeIOSkinSO;
            // With the default true, selecting the skin already shown does nothing; pass false to
            // force a rebuild.
            if (onlyApplyIfChanged)
            {
                if (shopSkin == selectedSkin)
                {
                    return;
                }
            }
            ApplySkin(shopSkin);
        }
        [EditorButton]
        public void ApplySkinRandom()
        {
            // Draws from the shuffled list, so repeated calls go through the skins before any
            // repeats.
            selectedSkin = ManagersRefs.instance.snakeSkinsListSO.GetRandomUniqueSkin();
            ApplySkin(selectedSkin);
            return;
        }

        public void ApplySkin(SnakeSkinSO skin)
        {
            selectedSkin = skin;
            #region move head only

            // Move-head-only parameters are taken from the skin first.
            snakeRefsCore.snakeModule_MoveHeadOnly.ApplySkinParams(skin);
            #endregion


            GameObject headPrefab = skin.headPrefab;
            GameObject bodyPrefab = skin.bodyPrefab;

            #region head
            SnakeHeadModule snakeHead = snakeRefsCore.snakeHeadModule;
            // The old head's local pose is copied so the new head sits in the same place, then the
            // old head goes back to its pool.
            Vector3 localPos = snakeHead.skinTransform.localPosition;
            Quaternion localRot = snakeHead.skinTransform.localRotation;
            snakeHead.skinTransform.gameObject.Recycle();
            // The scale comes from the prefab rather than from the old head.
            Vector3 localScale = headPrefab.transform.localScale;

            Transform parent = snakeHead.skinParent;
            GameObject newHeadSkin = headPrefab.Spawn(parent);
            
            newHeadSkin.transform.localPosition = localPos;
            newHeadSkin.transform.localRotation = localRot;
            newHeadSkin.transform.localScale = localScale;

            snakeHead.skinTransform = newHeadSkin.transform;


            headMaterial = null;
            // The material is read from the prefab's renderer, not the spawned copy, and stays
            // null with an error logged when the refs or renderer are missing.
            SnakeSkin_3DModelHeadRefs headRefs = headPrefab.GetComponent<SnakeSkin_3DModelHeadRefs>();

            if(headRefs == null || headRefs.headMeshRenderer == null)
            {
                Debug.LogError("No 3D model head refs or no mesh renderer ref");
            }
            else
            {
                headMaterial = headRefs.headMeshRenderer.sharedMaterial;
            }
            

            // The refs stored on the snake come from the spawned instance, unlike the material
            // above.
            snakeRefsCore.snakeSkin_3DModelHeadRefs = newHeadSkin.GetComponent<SnakeSkin_3DModelHeadRefs>();



            #endregion

            #region body Part

            // The prefab is stored on the snake refs before the parts are rebuilt below, and the
            // body material is again read from the prefab.
            snakeRefsCore.bodyPrefab = bodyPrefab;

            bodyPartMaterial = null;
            SnakeBodyPart bodyPart = bodyPrefab.GetComponent<SnakeBodyPart>();
            if (bodyPart != null)
            {
                if (bodyPart.bodyMeshRenderer == null)
                {
                    Debug.LogError(" bodyMeshRenderer reference is not set on this body part, snake name =" + headPrefab.name);
                }
                else
                {
                    bodyPartMaterial = bodyPart.bodyMeshRenderer.sharedMaterial;
                    // The eating effect's start scale follows the new body renderer's local scale.
                    snakeRefsCore.snakeEatingVFX.bodyStartScale = bodyPart.bodyMeshRenderer.transform.localScale;
                }
            }
            #endregion

            #region apply color

            // The length minus one is read before cutting, and that many parts are added back
            // after cutting from index 1; a snake of length 10 gets 9 AddBodyPart calls.
            int snakeLength = snakeRefsCore.snakeSizeModule.GetSnakeLength() - 1;
            snakeRefsCore.snakeSizeModule.CutAllPartsFrom(1);
            for (int i = 0; i < snakeLength; i++)
            {
                snakeRefsCore.snakeSizeModule.AddBodyPart();
            }

            snakeRefsCore.ioPlayerData.playerColor = skin.color;

            #region update counter

            if (snakeRefsCore.playerType == PlayerType.LocalPlayer)
            {
                Color localPlayerColor = skin.color;

                float H, S, V;
                Color.RGBToHSV(localPlayerColor, out H, out S, out V);
                // Halving V darkens the color while keeping hue and saturation, so V 0.8 becomes
                // 0.4 for the bar background.
                V = V * 0.5f;
                Color localPlayerColorForSizeBG = Color.HSVToRGB(H, S, V);

                OneMethodGUILevelProgressBar.instance.progresBarImage.color = localPlayerColor;
                OneMethodGUILevelProgressBar.instance.progressBarImageBackground.color = localPlayerColorForSizeBG;
            }
            #endregion

            #endregion

            snakeRefsCore.snakeOutlineModule.TryAddOutline();

            // Only the local player raises the event, so AI snakes that re-skin in response do not
            // raise it again.
            if(snakeRefsCore.IsLocalPlayer())
                SnakeEvents.LaunchLocalPlayerChangedSkin();

        }

        [EditorButton]
        public void Trailer_NextSkin()
        {
            // Only these trailer methods move the index, so skins applied any other way leave it
            // where it was.
            trailer_LastSelectedSkinIndex_NotReliable++;
            Trailer_NextSkinHelper();
        }


        [EditorButton]
        public void Trailer_PreviousSkin()
        {
            trailer_LastSelectedSkinIndex_NotReliable--;
            Trailer_NextSkinHelper();
        }

        /// <summary>
        /// Wraps the index both ways and then applies that skin: with 5 skins, 5 becomes 0 and -1
        /// becomes 4.
        /// </summary>
        private void Trailer_NextSkinHelper()
        {
            int listCount = ManagersRefs.instance.snakeSkinsListSO.list.Count;
            if (trailer_LastSelectedSkinIndex_NotReliable >= listCount)
            {
                trailer_LastSelectedSkinIndex_NotReliable = 0;
            }

            if (trailer_LastSelectedSkinIndex_NotReliable < 0)
            {
                trailer_LastSelectedSkinIndex_NotReliable = listCount - 1;
            }

            SnakeSkinSO snakeSkinSO = ManagersRefs.instance.snakeSkinsListSO.list[trailer_LastSelectedSkinIndex_NotReliable];
            ApplySkin(snakeSkinSO);
            return;

        }


        [EditorButton]
        public void TestApplyTestSkin()
        {
            ApplySkin(testSkin);
        }
    }
    #endregion
}
