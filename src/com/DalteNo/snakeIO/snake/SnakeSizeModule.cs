using System.Collections.Generic;
using Assets.com.cyborgAssets.camera;
using Assets.com.cyborgAssets.particles.Utils;
using Assets.com.cyborgAssets.vfx;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.scriptableObjects;
using Assets.DalteNo.snakeIO.snake;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// A snake's length and size. Body parts are made from snakeRefsCore.bodyPrefab, as children
    /// of this object, and appended to snakeModule.bodyParts / snakeBodyParts (index 0 is the head,
    /// which is never cut).
    /// <para>
    /// Points grow the snake (IOPlayerData.AddPoints calls IncreaseSizAndLengthUsingPoints): every
    /// pointsPerPiece points add a part, up to maxLength, and the collected points pick the size
    /// level in snakeSizeListSO (a level is reached at its pointsThreshold). Each level gained
    /// scales the snake (capped by maxScale), adds speedIncrement to the speed (capped by the
    /// maximum speed), sets the part distances of the level and, for the local player, moves the
    /// follow camera back.
    /// </para>
    /// <para>
    /// On death the body turns into energy pellets (CreateEnergy) and the snake goes back to
    /// respawnSize parts (DestroyPlayerAndCreateEnergy).
    /// </para>
    /// </summary>
    public class SnakeSizeModule : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;

        [Header("Size levels")]
        [Tooltip("Level i is reached at list[i].pointsThreshold points; level 0 is the start size")]
        public SnakeSizeListSO snakeSizeListSO;
        [Tooltip("Cap of the scale multiplier of the size levels, on each axis")]
        public float maxScale = 3f;

        [Header("Length")]
        [Tooltip("Length (head included) a snake has again after dying")]
        public int respawnSize = 6;
        [Tooltip("Points grow the snake up to this length (head included)")]
        public int maxLength = 150;
        public long pointsPerPiece = 10;

        [Header("Speed")]
        [Tooltip("Added to the speed for every size level gained")]
        public float speedIncrement = 0.5f;
        [Tooltip("Auto assigned at Awake from SnakeModule.Speed; the speed a reset goes back to")]
        public float speedAwake;

        [Header("Energy on death")]
        [Tooltip("First body part (0 = head) that turns into energy")]
        public int energySpawnStartIndex = 0;
        [Tooltip("1 = every part turns into energy, 2 = every second part, ...")]
        public int energySpawnEveryNParts = 1;
        [Tooltip("Two pellets per part instead of one")]
        public bool doubleEnergy = false;
        [Tooltip("Emits VFXParticlesManager.SnakeIO_ExplodeBodyPart on every part that turns into energy")]
        public bool explodeBodyParts = true;

        [Header("Camera")]
        [Tooltip("Local player only: each size level moves the follow camera by its cameraLocalZTranslation")]
        public bool moveCameraWithSize = true;

        [Header("Public for debug")]
        public int sizeLevel;
        [Tooltip("Points grown with since the last reset")]
        public long collectedPoints;
        [Tooltip("Points not yet turned into a body part")]
        public long pointsTowardsNextPiece;

        Transform scaledHeadTransform;
        Vector3 scaledHeadStartScale;

        #region unity
        void Awake()
        {
            if (snakeRefsCore != null && snakeRefsCore.snakeModule != null)
            {
                speedAwake = snakeRefsCore.snakeModule.Speed;
            }
        }

        void Start()
        {
            // For a module added by code, whose references were set after its Awake.
            if (speedAwake <= 0f)
            {
                speedAwake = snakeRefsCore.snakeModule.Speed;
            }
        }
        #endregion

        #region length
        /// <summary>
        /// Appends one body part behind the last one, facing the same way and scaled to the current
        /// size. Does nothing (logs an error) without a body prefab or a head.
        /// </summary>
        [EditorButton]
        public void AddBodyPart()
        {
            GameObject prefab = snakeRefsCore.bodyPrefab;
            if (prefab == null)
            {
                Debug.LogError("No body prefab on " + snakeRefsCore.name + ", can't add a body part");
                return;
            }

            SnakeModule snakeModule = snakeRefsCore.snakeModule;
            List<Transform> bodyParts = snakeModule.bodyParts;
            if (bodyParts.Count == 0)
            {
                Debug.LogError("No head on " + snakeRefsCore.name + ", can't add a body part");
                return;
            }

            // The follow lerp keeps parts about minDistanceToHead apart, so the new part starts
            // where it would settle anyway.
            Transform lastBodyPart = bodyParts[bodyParts.Count - 1];
            Vector3 position = lastBodyPart.position - (lastBodyPart.forward * snakeModule.minDistanceToHead);
            position.y = 0;

            GameObject newBodyPart = prefab.Spawn(transform);
            Transform newBodyPartTransform = newBodyPart.transform;
            newBodyPartTransform.SetPositionAndRotation(position, lastBodyPart.rotation);
            newBodyPartTransform.localScale = GetBodyPartScale();

            SnakeBodyPart snakeBodyPart = newBodyPart.GetComponent<SnakeBodyPart>();
            if (snakeBodyPart == null)
            {
                Debug.LogError("Body prefab " + prefab.name + " has no SnakeBodyPart");
            }
            else
            {
                snakeBodyPart.snakeRefsCore = snakeRefsCore;
                snakeBodyPart.indexInArray = bodyParts.Count;
                ResetBodyMeshScale(snakeBodyPart, prefab);
            }

            bodyParts.Add(newBodyPartTransform);
            snakeModule.snakeBodyParts.Add(snakeBodyPart);
        }

        /// <summary>
        /// Removes the parts from index on, so the snake is index parts long. The head is never cut:
        /// an index below 1 counts as 1.
        /// </summary>
        public void CutAllPartsFrom(int index)
        {
            if (index < 1)
            {
                index = 1;
            }

            SnakeModule snakeModule = snakeRefsCore.snakeModule;
            List<Transform> bodyParts = snakeModule.bodyParts;
            List<SnakeBodyPart> snakeBodyParts = snakeModule.snakeBodyParts;

            for (int i = bodyParts.Count - 1; i >= index; i--)
            {
                Transform bodyPart = bodyParts[i];
                bodyParts.RemoveAt(i);
                if (i < snakeBodyParts.Count)
                {
                    snakeBodyParts.RemoveAt(i);
                }

                if (bodyPart != null)
                {
                    RecycleBodyPart(bodyPart);
                }
            }
        }

        /// <summary>
        /// Number of parts, head included.
        /// </summary>
        public int GetSnakeLength()
        {
            return snakeRefsCore.snakeModule.bodyParts.Count;
        }

        void SetLength(int length)
        {
            CutAllPartsFrom(length);
            while (GetSnakeLength() < length)
            {
                int before = GetSnakeLength();
                AddBodyPart();
                if (GetSnakeLength() == before)
                {
                    // AddBodyPart could not add (no prefab).
                    break;
                }
            }
        }

        void RecycleBodyPart(Transform bodyPart)
        {
            // Tweens (eating or kill pulses) would keep running on the pooled part.
            DOTween.Kill(bodyPart);
            SnakeBodyPart snakeBodyPart = bodyPart.GetComponent<SnakeBodyPart>();
            if (snakeBodyPart != null && snakeBodyPart.bodyMeshRenderer != null)
            {
                DOTween.Kill(snakeBodyPart.bodyMeshRenderer.transform);
            }

            bodyPart.gameObject.Recycle();
        }

        /// <summary>
        /// A part coming back from the pool may have been cut in the middle of a pulse.
        /// </summary>
        void ResetBodyMeshScale(SnakeBodyPart snakeBodyPart, GameObject prefab)
        {
            if (snakeBodyPart.bodyMeshRenderer == null)
            {
                return;
            }

            Transform meshTransform = snakeBodyPart.bodyMeshRenderer.transform;
            DOTween.Kill(meshTransform);

            SnakeBodyPart prefabBodyPart = prefab.GetComponent<SnakeBodyPart>();
            if (prefabBodyPart != null && prefabBodyPart.bodyMeshRenderer != null)
            {
                meshTransform.localScale = prefabBodyPart.bodyMeshRenderer.transform.localScale;
            }
        }
        #endregion

        #region points and size
        /// <summary>
        /// Grows the snake by points: a part for every pointsPerPiece points (parts beyond maxLength
        /// are dropped) and the size level the collected points reach.
        /// </summary>
        public void IncreaseSizAndLengthUsingPoints(long points)
        {
            if (points <= 0)
            {
                return;
            }

            collectedPoints += points;

            int newSizeLevel = GetSizeLevelFromPoints(collectedPoints);
            if (newSizeLevel > sizeLevel)
            {
                IncreaseSizeLevelTo(newSizeLevel);
            }

            if (pointsPerPiece <= 0)
            {
                return;
            }

            pointsTowardsNextPiece += points;
            long pieces = pointsTowardsNextPiece / pointsPerPiece;
            pointsTowardsNextPiece -= pieces * pointsPerPiece;

            long room = maxLength - GetSnakeLength();
            if (pieces > room)
            {
                pieces = room;
            }

            for (long i = 0; i < pieces; i++)
            {
                AddBodyPart();
            }
        }

        /// <summary>
        /// The next size level without points: bigger (up to the last level and maxScale) and
        /// faster. A trailer tool.
        /// </summary>
        [EditorButton]
        public void TrailerONLY_IncreaseScaleAndSpeedParameters()
        {
            IncreaseSizeLevelTo(sizeLevel + 1);
        }

        /// <summary>
        /// Back to level 0 and no points: the speed, part distances and head-only spawn distance
        /// the snake woke up with, the start scale, the start camera offset (local player), no
        /// points and no kills. The length and maxScale are kept.
        /// </summary>
        [EditorButton]
        public void ResetSnakeSizeAndAllParamsAndPoints()
        {
            sizeLevel = 0;
            collectedPoints = 0;
            pointsTowardsNextPiece = 0;

            SnakeModule snakeModule = snakeRefsCore.snakeModule;
            snakeModule.Speed = speedAwake;
            snakeModule.minDistanceToHead = snakeModule.minDistanceToHeadAwake;
            snakeModule.minRecordDistance = snakeModule.minRecordDistanceAwake;
            snakeModule.distanceBetweenPieces = snakeModule.distanceBetweenPiecesAwake;

            SnakeModule_MoveHeadOnly moveHeadOnly = snakeRefsCore.snakeModule_MoveHeadOnly;
            if (moveHeadOnly != null)
            {
                moveHeadOnly.spawnDistance = moveHeadOnly.spawnDistanceAwake;
            }

            ApplyScale();
            ApplyCameraDistance();

            snakeRefsCore.ioPlayerData.SetPoints(0);
            if (snakeRefsCore.snakeKillModule != null)
            {
                snakeRefsCore.snakeKillModule.ResetKillCount();
            }
        }

        /// <summary>
        /// x of the scale of the first part behind the head (of the size the next part would get
        /// when the snake is only a head).
        /// </summary>
        public float GetSnakeScaleFirstBodyPart()
        {
            List<Transform> bodyParts = snakeRefsCore.snakeModule.bodyParts;
            if (bodyParts.Count > 1)
            {
                return bodyParts[1].localScale.x;
            }

            return GetBodyPartScale().x;
        }

        /// <summary>
        /// The highest level whose threshold the points reach (0 without a list).
        /// </summary>
        int GetSizeLevelFromPoints(long points)
        {
            if (!HasSizeList())
            {
                return 0;
            }

            int level = 0;
            List<SnakeSizeSO> list = snakeSizeListSO.list;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null && points >= list[i].pointsThreshold)
                {
                    level = i;
                }
            }

            return level;
        }

        void IncreaseSizeLevelTo(int newSizeLevel)
        {
            SnakeModule snakeModule = snakeRefsCore.snakeModule;
            SnakeModule_MoveHeadOnly moveHeadOnly = snakeRefsCore.snakeModule_MoveHeadOnly;
            float maxSpeed = GetMaximumSpeed();

            for (int level = sizeLevel + 1; level <= newSizeLevel; level++)
            {
                // A speed already above the cap (set by hand) is left alone.
                if (snakeModule.Speed < maxSpeed)
                {
                    snakeModule.Speed = Mathf.Min(snakeModule.Speed + speedIncrement, maxSpeed);
                }

                if (moveHeadOnly != null)
                {
                    moveHeadOnly.spawnDistance += moveHeadOnly.spawnDistanceIncrement;
                }
            }

            sizeLevel = newSizeLevel;

            SnakeSizeSO snakeSizeSO = GetSizeSO();
            if (snakeSizeSO != null)
            {
                // An unset (0) distance in the asset keeps the current one.
                if (snakeSizeSO.minDistanceToHead > 0)
                {
                    snakeModule.minDistanceToHead = snakeSizeSO.minDistanceToHead;
                }
                if (snakeSizeSO.minRecordDistance > 0)
                {
                    snakeModule.minRecordDistance = snakeSizeSO.minRecordDistance;
                }
                if (snakeSizeSO.distanceBetweenPieces > 0)
                {
                    snakeModule.distanceBetweenPieces = snakeSizeSO.distanceBetweenPieces;
                }
            }

            ApplyScale();
            ApplyCameraDistance();
        }

        /// <summary>
        /// AI snakes are also held to AIMaximumSpeed.
        /// </summary>
        float GetMaximumSpeed()
        {
            SnakeModule snakeModule = snakeRefsCore.snakeModule;
            float maxSpeed = snakeModule.maximumSpeed;
            if (snakeRefsCore.IsAI())
            {
                maxSpeed = Mathf.Min(maxSpeed, snakeModule.AIMaximumSpeed);
            }

            return maxSpeed;
        }

        bool HasSizeList()
        {
            return snakeSizeListSO != null && snakeSizeListSO.list != null && snakeSizeListSO.list.Count > 0;
        }

        SnakeSizeSO GetSizeSO()
        {
            if (!HasSizeList())
            {
                return null;
            }

            return snakeSizeListSO.GetSnakeSizeSO(sizeLevel);
        }
        #endregion

        #region scale
        /// <summary>
        /// The scale of the current level, each axis capped by maxScale; 1 without a list.
        /// </summary>
        Vector3 GetScaleMultiplier()
        {
            SnakeSizeSO snakeSizeSO = GetSizeSO();
            if (snakeSizeSO == null || snakeSizeSO.scale == Vector3.zero)
            {
                return Vector3.one;
            }

            Vector3 scale = snakeSizeSO.scale;
            scale.x = Mathf.Min(scale.x, maxScale);
            scale.y = Mathf.Min(scale.y, maxScale);
            scale.z = Mathf.Min(scale.z, maxScale);
            return scale;
        }

        /// <summary>
        /// The body prefab's own scale times the level's scale, so skins keep their proportions.
        /// </summary>
        Vector3 GetBodyPartScale()
        {
            Vector3 prefabScale = Vector3.one;
            if (snakeRefsCore.bodyPrefab != null)
            {
                prefabScale = snakeRefsCore.bodyPrefab.transform.localScale;
            }

            return Vector3.Scale(prefabScale, GetScaleMultiplier());
        }

        /// <summary>
        /// Scales every body part and the head (its startScaleTransform if set, else the head
        /// itself) to the current level.
        /// </summary>
        void ApplyScale()
        {
            List<Transform> bodyParts = snakeRefsCore.snakeModule.bodyParts;
            Vector3 bodyPartScale = GetBodyPartScale();
            for (int i = 1; i < bodyParts.Count; i++)
            {
                if (bodyParts[i] != null)
                {
                    bodyParts[i].localScale = bodyPartScale;
                }
            }

            SnakeHeadModule snakeHeadModule = snakeRefsCore.snakeHeadModule;
            if (snakeHeadModule == null)
            {
                return;
            }

            Transform headScaleTransform = snakeHeadModule.startScaleTransform != null ? snakeHeadModule.startScaleTransform : snakeHeadModule.transform;
            if (headScaleTransform != scaledHeadTransform)
            {
                // First time (or a new head): its scale now is the level 0 scale.
                scaledHeadTransform = headScaleTransform;
                scaledHeadStartScale = headScaleTransform.localScale;
            }

            headScaleTransform.localScale = Vector3.Scale(scaledHeadStartScale, GetScaleMultiplier());
        }

        /// <summary>
        /// Local player: the camera offset is the start offset moved along the camera's forward by
        /// the level's cameraLocalZTranslation, measured from level 0's.
        /// </summary>
        void ApplyCameraDistance()
        {
            if (!moveCameraWithSize || !snakeRefsCore.IsLocalPlayer() || !HasSizeList())
            {
                return;
            }

            CameraFollowCyborg cameraFollow = CameraFollowCyborg.instance;
            if (cameraFollow == null)
            {
                return;
            }

            SnakeSizeSO firstSizeSO = snakeSizeListSO.GetSnakeSizeSO(0);
            SnakeSizeSO snakeSizeSO = GetSizeSO();
            float zTranslation = snakeSizeSO.cameraLocalZTranslation - firstSizeSO.cameraLocalZTranslation;
            cameraFollow.offset = cameraFollow.startOffset + (cameraFollow.transform.forward * zTranslation);
        }
        #endregion

        #region death
        /// <summary>
        /// Drops energy pellets along the body, from energySpawnStartIndex, every
        /// energySpawnEveryNParts parts, through EnergySpawnManager (which spreads them a little
        /// and spawns them over the next frames), and bursts the parts into particles.
        /// </summary>
        [EditorButton]
        public void CreateEnergy()
        {
            ManagersRefs managersRefs = GetManagersRefs();
            if (managersRefs == null || managersRefs.EnergySpawnManager == null)
            {
                Debug.LogError("No EnergySpawnManager, can't create energy from " + snakeRefsCore.name);
                return;
            }

            List<Transform> bodyParts = snakeRefsCore.snakeModule.bodyParts;
            int step = Mathf.Max(1, energySpawnEveryNParts);
            List<Vector3> positions = new List<Vector3>();
            for (int i = Mathf.Max(0, energySpawnStartIndex); i < bodyParts.Count; i += step)
            {
                if (bodyParts[i] == null)
                {
                    continue;
                }

                // Energy lies on the ground, as the randomly spawned energy does.
                Vector3 position = bodyParts[i].position;
                position.y = 0;
                positions.Add(position);
            }

            if (positions.Count == 0)
            {
                return;
            }

            managersRefs.EnergySpawnManager.SpawnEnergyRandomizePosition(doubleEnergy, positions.ToArray());

            if (explodeBodyParts)
            {
                ExplodeBodyParts(managersRefs, positions);
            }
        }

        /// <summary>
        /// The snake dies: its body may turn into energy, and it goes back to respawnSize parts.
        /// With resetSizeAndPoints it also goes back to level 0 with no points (AI snakes respawn at
        /// once; the local player's reset comes later, after the second-chance choice).
        /// </summary>
        public void DestroyPlayerAndCreateEnergy(bool createEnergy, bool resetSizeAndPoints)
        {
            if (createEnergy)
            {
                CreateEnergy();
            }

            SetLength(respawnSize);

            if (resetSizeAndPoints)
            {
                ResetSnakeSizeAndAllParamsAndPoints();
            }
        }

        void ExplodeBodyParts(ManagersRefs managersRefs, List<Vector3> positions)
        {
            VFXParticlesManager vfxParticlesManager = managersRefs.vFXParticlesManager != null ? managersRefs.vFXParticlesManager : VFXParticlesManager.instance;
            if (vfxParticlesManager == null || vfxParticlesManager.SnakeIO_ExplodeBodyPart == null)
            {
                return;
            }

            EmitParticlesCyborg explodeParticles = vfxParticlesManager.SnakeIO_ExplodeBodyPart;
            SnakeSizeSO snakeSizeSO = GetSizeSO();
            if (snakeSizeSO != null && explodeParticles.particleSystemMine != null)
            {
                // Bigger snakes burst into bigger, faster particles.
                ParticleSystem.MainModule main = explodeParticles.particleSystemMine.main;
                main.startSpeed = snakeSizeSO.particleStartSpeed;
                main.startSize = snakeSizeSO.particleStartSize;
            }

            Color color = snakeRefsCore.ioPlayerData.playerColor;
            for (int i = 0; i < positions.Count; i++)
            {
                explodeParticles.Emit(positions[i], color);
            }
        }

        ManagersRefs GetManagersRefs()
        {
            return snakeRefsCore.managersRefs != null ? snakeRefsCore.managersRefs : ManagersRefs.instance;
        }
        #endregion
    }
}
