using Assets.com.cyborgAssets.packs.ioPack.eat;
using Assets.com.DalteNo.snakeIO.managers;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.energy
{
    /// <summary>
    /// An energy pellet. Pellets initialised as counted add themselves to
    /// EnergySpawnManager.EnergyCount and take themselves off it when they are disabled (eaten,
    /// recycled to the pool or destroyed), so the spawner's top-up sees how many are really on the
    /// map.
    /// </summary>
    public class EnergyModule : MonoBehaviour
    {
        /// <summary>
        /// The pellet enabled last. The pool enables a pellet while spawning it, so the spawner
        /// reads this right after a spawn.
        /// </summary>
        public static EnergyModule lastEnabled;

        public EnergySkinModule energySkinModule;
        public IOEatableObject iOEatableObject;

        public bool autoRefs = true;

        [Header("Public for debug")]
        [Tooltip("1 small, 2 to 3 medium, 4 and above large")]
        public int energyLevel = 1;
        [Tooltip("True while this pellet is counted in EnergySpawnManager.EnergyCount")]
        public bool isCountedInTotal;

        void Awake()
        {
            if (autoRefs)
            {
                if (energySkinModule == null)
                {
                    energySkinModule = GetComponent<EnergySkinModule>();
                }
                if (iOEatableObject == null)
                {
                    iOEatableObject = GetComponent<IOEatableObject>();
                }
            }
        }

        void OnEnable()
        {
            lastEnabled = this;
        }

        void OnDisable()
        {
            // A pellet reused from the pool counts again only if it is initialised as counted.
            SetCountedInTotal(false);
        }

        public void SetEnergyLevel(int level)
        {
            energyLevel = level;
        }

        /// <summary>
        /// With affectsTotalCount the pellet is counted in EnergySpawnManager.EnergyCount until it
        /// is disabled; without it the pellet is an extra one (such as the energy a dead snake
        /// drops) that the top-up ignores.
        /// </summary>
        public void Initialize(bool affectsTotalCount)
        {
            SetCountedInTotal(affectsTotalCount);
        }

        void SetCountedInTotal(bool counted)
        {
            if (counted == isCountedInTotal)
            {
                return;
            }

            EnergySpawnManager spawnManager = EnergySpawnManager.instance;
            // Without a spawn manager (its scene is unloading) there is no count to keep.
            if (spawnManager == null)
            {
                isCountedInTotal = false;
                return;
            }
            isCountedInTotal = counted;
            spawnManager.EnergyCount += counted ? 1 : -1;
        }
    }
}
