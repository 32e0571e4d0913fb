/*
 * Calls Physics.SyncTransforms every frame while enabled, applying transform changes to physics
 * manually.
 */
using Assets.com.DalteNo.snakeIO.managers;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.ABTests.syncTransforms
{
    public class SyncTransformsHelper : MonoBehaviour
    {
        private void Update()
        {
            Physics.SyncTransforms();

        }
    }
}
