using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.energy
{
    /// <summary>
    /// One look of an energy pellet: the material its renderers take.
    /// </summary>
    public class EnergySkinSO : ScriptableObject
    {
        public Material material;
    }
}
