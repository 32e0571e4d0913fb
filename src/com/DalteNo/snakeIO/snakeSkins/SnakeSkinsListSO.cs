/*
 * Holds every snake skin plus a shuffle-bag copy used to hand out skins without repeats. OnEnable
 * fills the copy from the full list. GetRandomUniqueSkin removes a random entry on each call and
 * refills the copy when it is empty, so each skin comes up once per cycle.
 * GetRandomUniqueSkin_FromPlayer_FromGround draws from the same bag until a skin fits the local
 * player and ground rules.
 */
using Assets.com.DalteNo.snakeIO.enums;
using Assets.com.DalteNo.snakeIO.groundSkins;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeSkins
{
    public class SnakeSkinsListSO : ScriptableObject
    {
        /// <summary>
        /// this is the static list
        /// </summary>
        public List<SnakeSkinSO> list;
        /// <summary>
        /// items are removed after being used, and list is refilled each time
        /// </summary>
        public List<SnakeSkinSO> temporaryList;


        private void OnEnable()
        {
            ResetTemporaryList();
        }
        [EditorButtonAttributeScriptableObject]
        void ResetTemporaryList()
        {
            temporaryList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                temporaryList.Add(list[i]);
            }
        }


        /// <summary>
        /// Prevent repetitive skin colors, prevents same as local player & prevents half groundVisibility
        /// </summary>
        /// <param name="localPlayerSkin"></param>
        /// <param name="groundSkin"></param>
        /// <returns></returns>
        public SnakeSkinSO GetRandomUniqueSkin_FromPlayer_FromGround(SnakeSkinSO localPlayerSkin, GroundSkin groundSkin)
        {
            SnakeSkinSO currentSelectedSkin = GetRandomUniqueSkin();
            // Allows up to 2501 draws in all; if none passes, the last drawn skin is returned
            // anyway, and rejected skins stay removed until the bag refills.
            for (int i = 0; i < 2500; i++)
            {
                

                // A skin is accepted when it differs from the player's skin asset and color, and
                // either side's visibility color is None or the two differ; a ground and skin
                // sharing the same non-None value are rejected.
                if (currentSelectedSkin != localPlayerSkin 
                    && currentSelectedSkin.color != localPlayerSkin.color
                    &&
                    ((currentSelectedSkin.colorToPreventGroundVisibility == ColorsEnum.None
                    ||
                    groundSkin.colorToPreventVisibility == ColorsEnum.None)
                    || (groundSkin.colorToPreventVisibility != currentSelectedSkin.colorToPreventGroundVisibility)))
                {
                    break;
                }

                currentSelectedSkin = GetRandomUniqueSkin();
            }
            return currentSelectedSkin;
        }

        [EditorButtonAttributeScriptableObject]
        public SnakeSkinSO GetRandomUniqueSkin()
        {
            if (temporaryList.Count <= 0)
            {
                ResetTemporaryList();
            }

            // The upper bound is exclusive, so any current index can be drawn.
            int randIndex = UnityEngine.Random.Range(0, temporaryList.Count);
            SnakeSkinSO skin = temporaryList[randIndex];
            temporaryList.RemoveAt(randIndex);
            return skin;
        }
    }
}
