/*
 * Keeps the playfield stocked with energy and spawns batches of it at given points. Each spawn
 * picks a random level, maps it to the small, medium or large pooled prefab and the matching skin
 * from the ground skin's selected group, spawns through InstantiationManager, then reads the new
 * EnergyModule back from EnergyModule.lastEnabled. Update tops up one random energy per frame
 * while EnergyCount is under minimumEnergyCount, and batches run in a coroutine that waits between
 * positions. Awake must run before any batch, since it sets the static instance and builds the
 * cached wait.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.DalteNo.snakeIO.energy;
using Assets.com.DalteNo.snakeIO.snake;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// Spawns energy form managersRefs.instantiationManager.snakeEnergyPrefab using managersRefs.instantiationManager.SpawnEnergy, so it uses object pooling
    /// 
    /// </summary>
    public class EnergySpawnManager : MonoBehaviour
    {
        public static EnergySpawnManager instance;
        //optional, but safer to use since manager refs hold properly set reference for you
        public ManagersRefs managersRefs;

        public bool isSimpleSingleton = true;

        /// <summary>
        /// Nothing in this class writes the count, so the per-frame top-up in Update keeps going
        /// until EnergyCount is raised from outside it.
        /// </summary>
        [SerializeField]
        int _energyCount;

        WaitForSeconds waitForSeconds;

        public int minimumEnergyCount = 100;

        [TooltipAttribute("Delay between each pair of energy ( usually a frame )")]
        public float energySpawnDelay = 0.016f;

        /// <summary>
        /// makes the last spawned energy of a batch emit 4 times the collection particles
        /// </summary>
        public bool quadripleLastEnergyExplosion=true;

        [Header("Energy params")]
        public int maxEnergyLevel=5;

        public int EnergyCount
        {
            get
            {
                return this._energyCount;
            }
            set
            {
                this._energyCount = value;
            }
        }

        private void Awake()
        {
            EnergySpawnManager.instance = this;

            // Built once from energySpawnDelay, so changing the delay after Awake does not change
            // the coroutine's wait.
            waitForSeconds = new WaitForSeconds(energySpawnDelay);

        }

        // Update is called once per frame
        void Update()
        {
            if (EnergyCount < minimumEnergyCount)
            {
                SpawnRandomEnergy(true);
            }


        }

        public EnergyModule SpawnEnergyRandomShape(Vector3 position, bool affectsTotalCount = false)
        {
            // Integer Range excludes the upper bound, so with maxEnergyLevel 5 the level is 1 to
            // 5: 1 picks small, 2 and 3 keep the medium defaults, 4 and 5 pick large.
            int energyLevel = UnityEngine.Random.Range(1, maxEnergyLevel + 1);
            GameObject prefab = managersRefs.instantiationManager.snakeEnergyPrefabMedium;

            // The ground skin module must have a selected skin with a group set, as the chain is
            // read without null checks.
            EnergySkinSO energySkinSO = managersRefs.groundSkinsModule.lastSelectedSkin.energySkinGroupSO.mediumEnergy;
            if (energyLevel < 2)
            {
                prefab = managersRefs.instantiationManager.snakeEnergyPrefab;
                energySkinSO = managersRefs.groundSkinsModule.lastSelectedSkin.energySkinGroupSO.smallEnergy;
            }
            else if (energyLevel > 3)
            {
                prefab = managersRefs.instantiationManager.snakeEnergyPrefabLarge;
                energySkinSO = managersRefs.groundSkinsModule.lastSelectedSkin.energySkinGroupSO.largeEnergy;
            }
            
            EnergyModule energyModule = SpawnEnergy(position, prefab, energyLevel, affectsTotalCount);

            energyModule.energySkinModule.ApplySkinIfDifferent(energySkinSO);

            return energyModule;
        }



        private EnergyModule SpawnEnergy(Vector3 position, GameObject energyPrefab,int energyLevel,bool affectsTotalCount=false)
        {
            // The returned GameObject is ignored; the module comes from EnergyModule.lastEnabled,
            // so it must be read right after this spawn and before any other energy is enabled.
            managersRefs.instantiationManager.SpawnEnergy(energyPrefab, position);
            EnergyModule energyModule = EnergyModule.lastEnabled;
            energyModule.SetEnergyLevel(energyLevel);
            // Initialize(true) runs only for counted spawns: Update passes true, batch spawns pass
            // false.
            if(affectsTotalCount)
            {
                energyModule.Initialize(true);
            }
            return energyModule;

        }

        [EditorButton]
        public void TestSpawnRandoizedEnergy()
        {
            Vector3[] positions = new Vector3[50];

            // Builds a diagonal of 50 points, (0,0,0), (1,0,1), (2,0,2) and so on, with y reset to
            // 0 after each step, then spawns a doubled batch there.
            positions[0] = Vector3.zero;
            for ( int i = 1 ; i < 50 ; i++)
            {
                positions[i] = positions[i - 1] + Vector3.one;
                positions[i].y = 0;
            }
            SpawnEnergyRandomizePosition(true, positions);
        }

        /// <summary>
        /// Spawn energy where position x and z are increased by random value of 0 to 1.5
        /// </summary>
        /// <param name="doubleEnergy"></param>
        /// <param name="positions"></param>
        public void SpawnEnergyRandomizePosition(bool doubleEnergy,params Vector3[] positions)
        {
            StartCoroutine( SpawnEnergyRandomizePositionCoroutine(doubleEnergy,positions));

        }

        /// <summary>
        /// Spawn energy where position x and z are increased by random value of 0 to 1.5
        /// </summary>
        /// <param name="doubleEnergy"></param>
        /// <param name="positions"></param>
        private IEnumerator SpawnEnergyRandomizePositionCoroutine(bool doubleEnergy, params Vector3[] positions)
        {
            for (int i = 0; i < positions.Length ; i++)
            {
                Vector3 spawnPosition = positions[i];

                // Offsets fall in [0, 1.5] on x and z only, so energy spreads toward positive x
                // and z and never below the given coordinates; y stays as passed.
                float randomX = (UnityEngine.Random.value) * 1.5f;
                float randomZ = (UnityEngine.Random.value) * 1.5f;

                spawnPosition.x += randomX;
                spawnPosition.z += randomZ;
                var energyModule = SpawnEnergyRandomShape(spawnPosition, false);
                // Only the last position's energy, plus its double when doubleEnergy is set, gets
                // four times the collection particles, e.g. an emission count of 10 becomes 40.
                if (i == positions.Length - 1 && quadripleLastEnergyExplosion)
                {
                    energyModule.iOEatableObject.collectionParticlesEmittionCount *= 4;
                }

                //spawn double
                if (doubleEnergy)
                {
                    spawnPosition = positions[i];

                    randomX = (UnityEngine.Random.value) * 1.5f;
                    randomZ = (UnityEngine.Random.value) * 1.5f;

                    spawnPosition.x += randomX;
                    spawnPosition.z += randomZ;

                    energyModule = SpawnEnergyRandomShape(spawnPosition, false);
                    if (i == positions.Length - 1 && quadripleLastEnergyExplosion)
                    {
                        energyModule.iOEatableObject.collectionParticlesEmittionCount *= 4;
                    }
                }
                // One wait per position covers both spawns of a pair; 50 positions at 0.016 s take
                // about 0.8 s.
                yield return waitForSeconds;
            }
        }

        public Vector3 GetRandomPosition()
        {
            Vector3 playfieldBottomLeftPosition = managersRefs.playfieldBottomLeft.position;
            Vector3 playfieldTopRightPosition = managersRefs.playfieldTopRight.position;

            // Center is the midpoint of the two corner transforms, e.g. corners at x,z (-10,-20)
            // and (10,20) give center (0,0) and width 20.
            float xCenter = ((playfieldTopRightPosition.x - playfieldBottomLeftPosition.x) * 0.5f + playfieldBottomLeftPosition.x);
            float zCenter = ((playfieldTopRightPosition.z - playfieldBottomLeftPosition.z) * 0.5f + playfieldBottomLeftPosition.z);

            float playfieldWidth = playfieldTopRightPosition.x - playfieldBottomLeftPosition.x;

            Vector2 playfieldCenterPosition = new Vector2(xCenter, zCenter);

            // The radius is half the width alone, 10 in that example, so the disc spans the full x
            // range but reaches only 10 from the center in z; y is always 0.
            Vector2 randomPoint = UnityEngine.Random.insideUnitCircle * playfieldWidth * (0.5f);

            randomPoint += playfieldCenterPosition;

            Vector3 position = Vector3.zero;

            position.x = randomPoint.x;
            position.z = randomPoint.y;

            return position;
        }

        [EditorButton]
        /// <summary>
        /// spawn random energy
        /// </summary>
        public void SpawnRandomEnergy(bool affectsTotalCount = false)
        {
            Vector3 position = GetRandomPosition();
            SpawnEnergyRandomShape(position, affectsTotalCount);
        }

    }
}
