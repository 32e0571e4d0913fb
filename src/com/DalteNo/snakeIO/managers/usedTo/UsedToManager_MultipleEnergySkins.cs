/*
 * Two entry points: TryUsedTo starts the assigned UsedToModule, and
 * RemoveNewEnergySkins_PlayerNotUsedTO asks the A/B test component in ManagersRefs to remove
 * energy.
 */
using Assets.com.DalteNo.snakeIO.energy;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    /// <summary>
    /// Description of UsedToManager_MultipleEnergySkins.
    /// </summary>
    public class UsedToManager_MultipleEnergySkins : MonoBehaviour
    {
        public ManagersRefs managersRefs;
        public UsedToModule usedToModule;

        public void TryUsedTo()
        {
            usedToModule.StartMine();
        }

        public void RemoveNewEnergySkins_PlayerNotUsedTO()
        {
            managersRefs.aBTest_RemoveNewEnergy_SnakeIO.RemoveEnergy();
        }
    }
}
