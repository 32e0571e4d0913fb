/*
 * Holds the ordered snake size levels and, for each level, its scale, piece spacing, camera
 * offset, points threshold and particle sizes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.scriptableObjects
{
    public class SnakeSizeListSO : ScriptableObject
    {
        public List<SnakeSizeSO> list;

        public SnakeSizeSO GetSnakeSizeSO(int snakeSizeLevel)
        {
            // Levels past the end clamp to the last entry: level 7 with five entries returns
            // list[4].
            snakeSizeLevel = Mathf.Min(snakeSizeLevel, list.Count - 1);
            return list[snakeSizeLevel];
        }
    }

    public class SnakeSizeSO : ScriptableObject
    {
        public Vector3 scale;
        public float minRecordDistance;
        /// <summary>
        /// Keeps values that were serialized under the old field name when assets load.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("minDistanceTohead")] //minor typos
        public float minDistanceToHead;
        public float distanceBetweenPieces;

        [NonSerialized]
        [Tooltip("Auto set by SnakeSizeListSO.cs")]
        public bool isSizeUsed;

        public float cameraLocalZTranslation = -11f;

        public long pointsThreshold = 100;

        [Header("Particles Size")]
        public float particleStartSpeed = 2f;
        public float particleStartSize = 2f;
    }

}
