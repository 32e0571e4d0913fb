/*
 * Data for one skin: head and body prefabs, the body color, a visibility color checked against the
 * ground skin, the head outline color and the move-head-only spacing values.
 */
using Assets.com.DalteNo.snakeIO.enums;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeSkins
{
    public class SnakeSkinSO : ScriptableObject
    {
        public GameObject headPrefab;
        public GameObject bodyPrefab;

        public Color color;

        public ColorsEnum colorToPreventGroundVisibility;

        public Color headOutlineColor = Color.white;

        [Header("Move head only params")] public float spawnDistance = 1f;
        public float spawnDistanceIncrement = 0.1f;

    }
}
