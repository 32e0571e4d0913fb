/*
 * Switches the visible ground skin and keeps lastSelectedSkin as the one on screen. ActivateSkin
 * hides every listed skin plus the previous one, toggles water and sets the main camera
 * background. It then turns on the skin's object, or writes its colour and texture into the shared
 * material, applies its energy skin group and raises GroundSkinEvents.GroundSkinChanged. Random,
 * next, previous and random-different selection all pick from list and go through ActivateSkin.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.com.DalteNo.snakeIO.managers;

namespace Assets.com.DalteNo.snakeIO.groundSkins
{
    public class GroundSkinsModule : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        public GameObject waterParent;

        [Header("Tests")]
        public GroundSkin oldBlack;
        public GroundSkin inkScapeGrey;
        public GroundSkin inkScapeGreyLighert1;
        public GroundSkin greenAngled;
        public GroundSkin greenFlat;
        public GroundSkin stripedGrey;
        public GroundSkin polyGrey;
        public GroundSkin white;

        /// <summary>
        /// Set by ActivateSkin; ActivateSkinRandomDifferent reads it to see which skin a random
        /// draw picked.
        /// </summary>
        public GroundSkin lastSelectedSkin;

        [Header("List")]
        public List<GroundSkin> list;
        /// <summary>
        /// Starts at -1 so the first ActivateNextSkin shows index 0; only next and previous move
        /// it, so after a random or direct activation they step from their own last index, not from
        /// the skin on screen.
        /// </summary>
        int selectedGroundIndex_NotReliable = -1;

        public void ActivateSkin(GroundSkin groundSkin)
        {
            DeactivateAllGroundSkins();

            // The previous skin is hidden separately because it need not be in list, for example a
            // defaultSkin that is not listed or a ground removed by NewGroundsABTestManager.
            if (lastSelectedSkin != null)
            {
                DeactivateSkin(lastSelectedSkin);
            }

            lastSelectedSkin = groundSkin;

            waterParent.SetActive(groundSkin.waterEnabled);

            Camera.main.backgroundColor = groundSkin.cameraColor3;

            // GameObject skins show their own object; the other types share groundReference and
            // materialReference, so their colour and texture are written into the material on each
            // activation.
            switch (groundSkin.groundType)
            {
                case GroundTypesEnum.GameObject:
                    groundSkin.gameObject.SetActive(true);
                    break;
                case GroundTypesEnum.ColrShader:
                    groundSkin.groundReference.SetActive(true);
                    groundSkin.materialReference.SetColor("_TopColor", groundSkin.color);
                    break;
                case GroundTypesEnum.textureUnlit:
                    groundSkin.groundReference.SetActive(true);
                    groundSkin.materialReference.mainTexture = groundSkin.texture;
                    groundSkin.materialReference.mainTextureScale = groundSkin.textureTiling;
                    break;
                case GroundTypesEnum.ColrShaderWithTexture:
                    groundSkin.groundReference.SetActive(true);
                    groundSkin.materialReference.SetColor("_TopColor", groundSkin.color);
                    groundSkin.materialReference.mainTexture = groundSkin.texture;
                    groundSkin.materialReference.mainTextureScale = groundSkin.textureTiling;
                    break;
                default:
                    break;
            }

            // The energy group is applied after the ground and the event is raised last, so
            // listeners see the new lastSelectedSkin.
            managersRefs.energySkinManager.TryApplySkinGroup(groundSkin.energySkinGroupSO);

            //-------------------
            GroundSkinEvents.LaunchGroundSkinChanged();
        }

        /// <summary>
        /// Only hides objects; colours and textures already written to the material stay until the
        /// next activation.
        /// </summary>
        public void DeactivateSkin(GroundSkin groundSkin)
        {
            switch (groundSkin.groundType)
            {
                case GroundTypesEnum.GameObject:
                    groundSkin.gameObject.SetActive(false);
                    break;
                case GroundTypesEnum.ColrShader:
                    groundSkin.groundReference.SetActive(false);
                    break;
                case GroundTypesEnum.textureUnlit:
                    groundSkin.groundReference.SetActive(false);
                    break;
                case GroundTypesEnum.ColrShaderWithTexture:
                    groundSkin.groundReference.SetActive(false);
                    break;
                default:
                    break;
            }
        }

        //-----
        [EditorButton]
        public void DeactivateAllGroundSkins()
        {
            foreach (GroundSkin groundSkin in list)
            {
                DeactivateSkin(groundSkin);
            }
        }

        [EditorButton]
        public void ActivateSkinRandom()
        {
            // Unity's integer Range excludes the upper bound, giving an index from 0 to Count - 1.
            int randomIndex = Random.Range(0, list.Count);
            ActivateSkin(list[randomIndex]);
        }

        [EditorButton]
        public void ActivateNextSkin()
        {
            selectedGroundIndex_NotReliable++;

            if (selectedGroundIndex_NotReliable < 0)
            {
                selectedGroundIndex_NotReliable = list.Count - 1;
            }
            if (selectedGroundIndex_NotReliable >= list.Count)
            {
                selectedGroundIndex_NotReliable = 0;
            }

            GroundSkin groundSkin = list[selectedGroundIndex_NotReliable];

            ActivateSkin(groundSkin);
        }

        [EditorButton]
        public void ActivatePreviousSkin()
        {
            // From the starting -1 this gives -2, which wraps to Count - 1; with five skins, the
            // first previous shows index 4.
            selectedGroundIndex_NotReliable--;

            if (selectedGroundIndex_NotReliable < 0)
            {
                selectedGroundIndex_NotReliable = list.Count - 1;
            }
            if (selectedGroundIndex_NotReliable >= list.Count)
            {
                selectedGroundIndex_NotReliable = 0;
            }

            GroundSkin groundSkin = list[selectedGroundIndex_NotReliable];

            ActivateSkin(groundSkin);
        }

        [EditorButton]
        public void ActivateSkinRandomDifferent()
        {
            GroundSkin previousSkin = lastSelectedSkin;

            // Up to 10 draws, each a full activation that raises the change event; with a
            // single-skin list, all 10 draws pick the same skin and it stays.
            for (int i = 0; i < 10; i++)
            {
                ActivateSkinRandom();

                GroundSkin randomGroundSkin = lastSelectedSkin;

                if (randomGroundSkin != previousSkin)
                {
                    break;
                }
            }


        }
    }

    /// <summary>
    /// Selects which branch ActivateSkin and DeactivateSkin take.
    /// </summary>
    public enum GroundTypesEnum
    {
        GameObject,
        ColrShader,
        textureUnlit,
        ColrShaderWithTexture
    }
}
