/*
 * Spins its object around the local y axis at rotationSpeed degrees per second, so 180 gives half
 * a turn each second.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.ioGames.crown
{
    public class CrownModuleCyborg : MonoBehaviour
    {
        public static CrownModuleCyborg lastActiveInstance;

        public float rotationSpeed = 180;

        void Update()
        {
            Vector3 localEulerAngles = transform.localEulerAngles;
            localEulerAngles.y += rotationSpeed * Time.deltaTime;

            transform.localEulerAngles = localEulerAngles;
        }
    }
}
