/*
 * Recolours energy objects with an EnergySkinGroupSO. Objects currently under the instantiation
 * manager's energy parent get the whole group, while the pooled copies of the small, medium and
 * large prefabs each get only the matching single skin, and only in play mode. The trailer buttons
 * step through the group list and store the chosen group on the ground skin's last selected skin,
 * which is where EnergySpawnManager reads the skin for later spawns.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.DalteNo.snakeIO.energy;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class EnergySkinManager : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        /// <summary>
        /// When false, TryApplySkinGroup only logs; the trailer buttons still apply skins because
        /// they call ApplySkinToActiveAndPooledEnergy directly, past this check.
        /// </summary>
        public bool isSystemEnabled = true;

        public void TryApplySkinGroup(EnergySkinGroupSO skinGroup)
        {
            if(!isSystemEnabled)
            {
                Debug.Log("Energy system is not enabled, will do nothing");
                return;
            }
            ApplySkinToActiveAndPooledEnergy(skinGroup);
        }


        private void ApplySkinToActiveAndPooledEnergy(EnergySkinGroupSO skinGroup)
        {
            ApplySkinToActiveEnergy(skinGroup);
            if (Application.isPlaying)
            {
                ApplySkinToAllPooledEnergy(skinGroup);
            }else
            {
                Debug.LogFormat("Didn't apply energy skin to pooled energy - because editor is not playing");
            }
        }

        [EditorButton]
        private void ApplySkinToActiveEnergy(EnergySkinGroupSO skinGroup)
        {

            // Every child of energyParent must carry an EnergySkinModule, since the GetComponent
            // result is used without a null check.
            for (int i = 0; i < managersRefs.instantiationManager.energyParent.childCount; i++)
            {
               
                EnergySkinModule energySkinModule = managersRefs.instantiationManager.energyParent.GetChild(i).GetComponent<EnergySkinModule>();
                energySkinModule.ApplySkinGroup(skinGroup);
            }

        }

        private void ApplySkinToAllPooledEnergy(EnergySkinGroupSO skinGroup)
        {
            List<GameObject> pooled;
            // Each of the three pools is handled on its own and receives the single skin matching
            // its prefab size, not the whole group.
            pooled = ObjectPool.GetPooledList_Mine(managersRefs.instantiationManager.snakeEnergyPrefab);
            for (int i = 0; i < pooled.Count ; i++)
            {
                EnergySkinModule energySkinModule = pooled[i].GetComponent<EnergySkinModule>();
                energySkinModule.ApplySkin(skinGroup.smallEnergy);
            }

            pooled = ObjectPool.GetPooledList_Mine(managersRefs.instantiationManager.snakeEnergyPrefabMedium);
            for (int i = 0; i < pooled.Count; i++)
            {
                EnergySkinModule energySkinModule = pooled[i].GetComponent<EnergySkinModule>();
                energySkinModule.ApplySkin(skinGroup.mediumEnergy);
            }

            pooled = ObjectPool.GetPooledList_Mine(managersRefs.instantiationManager.snakeEnergyPrefabLarge);
            for (int i = 0; i < pooled.Count; i++)
            {
                EnergySkinModule energySkinModule = pooled[i].GetComponent<EnergySkinModule>();
                energySkinModule.ApplySkin(skinGroup.largeEnergy);
            }
        }

        /// <summary>
        /// returns energy skin from group depending on energy level
        /// </summary>
        /// <param name="skinGroup"></param>
        /// <param name="energyLevel"></param>
        /// <returns></returns>
        public EnergySkinSO GetEnergySkinFromGroup(EnergySkinGroupSO skinGroup,int energyLevel)
        {
            // Same thresholds as SpawnEnergyRandomShape: level 1 gives small, 2 or 3 medium, 4 and
            // above large; zero or negative levels also count as small.
            if (energyLevel < 2)
            {
                return skinGroup.smallEnergy;
            }
            if (energyLevel > 3)
            {
                return skinGroup.largeEnergy;
            }
            return skinGroup.mediumEnergy;
        }

        /// <summary>
        /// Starts at -1 so the first Trailer_NextSkin lands on index 0.
        /// </summary>
        int trailer_lastSelectedSkinIndex =-1;

        [EditorButton]
        public void Trailer_NextSkin()
        {
            trailer_lastSelectedSkinIndex++;
            Trailer_NextSkinHelper();
        }

        [EditorButton]
        public void Trailer_PreviousSkin()
        {
            trailer_lastSelectedSkinIndex--;
            Trailer_NextSkinHelper();
        }

        private void Trailer_NextSkinHelper()
        {
            int groupsCount = ManagersRefs.instance.energySkinGroupsList.list.Count;
            // Wraps both ways: with 3 groups, Next from 2 gives 3 which resets to 0, and Previous
            // from 0 gives -1 which becomes 2. The list must not be empty, or the index ends at -1
            // and the lookup throws.
            if (trailer_lastSelectedSkinIndex >= groupsCount)
            {
                trailer_lastSelectedSkinIndex = 0;
            }

            if (trailer_lastSelectedSkinIndex < 0)
            {
                trailer_lastSelectedSkinIndex = groupsCount - 1;
            }

            EnergySkinGroupSO skinGroup = ManagersRefs.instance.energySkinGroupsList.list[trailer_lastSelectedSkinIndex];

            // Saving the group on the selected ground skin makes SpawnEnergyRandomShape use it for
            // energy spawned afterwards.
            if(managersRefs.groundSkinsModule.lastSelectedSkin != null)
            {
                managersRefs.groundSkinsModule.lastSelectedSkin.energySkinGroupSO = skinGroup;
            }

            ApplySkinToActiveAndPooledEnergy (skinGroup);
        }
    }
}
