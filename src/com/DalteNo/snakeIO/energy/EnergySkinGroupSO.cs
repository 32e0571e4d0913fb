using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.energy
{
    /// <summary>
    /// The energy looks that go with one ground: one skin per pellet size. Levels map to sizes as
    /// EnergySkinManager.GetEnergySkinFromGroup does (1 small, 2 to 3 medium, 4 and above large).
    /// </summary>
    public class EnergySkinGroupSO : ScriptableObject
    {
        public EnergySkinSO smallEnergy;
        public EnergySkinSO mediumEnergy;
        public EnergySkinSO largeEnergy;
    }
}
