/*
 * Exposes inspector-assigned water GameObjects to other code through a static instance reference
 * set on Awake.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class EnvironmentRefs : MonoBehaviour
    {
        public static EnvironmentRefs instance;

        [Header("Refs")]
        public GameObject[] waterGOs;
        public bool isSimpleSingleton = true;

        void Awake()
        {
            // With several flagged objects, the one whose Awake runs last becomes instance;
            // unflagged objects leave it untouched.
            if (isSimpleSingleton)
                instance = this;

        }

    }
}
