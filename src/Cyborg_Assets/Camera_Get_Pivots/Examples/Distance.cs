/*
 * Holds a shared pivot distance, 5 by default, and publishes itself as Distance.instance in Awake.
 */
using UnityEngine;

namespace Assets.Cyborg_Assets.Camera_Get_Pivots.Examples
{
    public class Distance : MonoBehaviour
    {
        public static Distance instance;
        public float distance = 5;

        private void Awake()
        {
            instance = this;
        }
    }
}
