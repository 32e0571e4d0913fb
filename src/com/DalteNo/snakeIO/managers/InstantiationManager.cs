using Assets.com.cyborgAssets.packs.ioPack.eat;
using UnityEngine;
using UnityEngine.Serialization;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// use to easily spawn gameobjects with object pooling
    /// </summary>
    public class InstantiationManager : MonoBehaviour
    {

        [FormerlySerializedAs("parentHolder")]
        //energy parent holder (also runs object pooling)
        public Transform energyParent;

        public GameObject snakeEnergyPrefab;
        public GameObject snakeEnergyPrefabMedium;
        public GameObject snakeEnergyPrefabLarge;

        /// <summary>
        /// Spawn energy and reset state of eatable object to be always eatable
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public GameObject SpawnEnergy(GameObject prefab, Vector3 position)
        {
            // Spawned under energyParent so EnergySkinManager finds it among the active energy.
            GameObject result = ObjectPoolExtensions.Spawn(prefab, this.energyParent, position, Quaternion.identity);

            // Relies on the pool making this object the last enabled IOEatableObject during Spawn,
            // so its eatable state is reset.
            IOEatableObject.lastEnabled.ResetStateFromPool();
            return result;
        }

        public GameObject SpawnEnergy_DEPRICATED(Vector3 position)
        {
            GameObject result = ObjectPoolExtensions.Spawn(snakeEnergyPrefab, this.energyParent, position, Quaternion.identity);

            //reset state from pool
            IOEatableObject.lastEnabled.ResetStateFromPool();
            return result;
        }

        [EditorButton]
        public void TestInstantiateEnergy()
        {
            SpawnEnergy_DEPRICATED(Vector3.one);
        }
    }
}
