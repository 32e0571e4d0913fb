using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.ABTests.syncTransforms
{
    /// <summary>
    /// Toggles between Unity's automatic transform sync and a per-frame manual sync done by
    /// SyncTransformsHelper; the two settings are always flipped together so transforms are synced
    /// by exactly one of them.
    /// </summary>
    public class ABTest_SyncTransforms : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        public SyncTransformsHelper syncTransformsHelper;

        [EditorButton]
        /// <summary>
        /// enable manual physics transform synchorinziation
        /// <para>
        /// Enables pyhics transforms manual sync, as explained here https://docs.unity3d.com/ScriptReference/Physics.SyncTransforms.html
        /// </para>
        /// </summary>
        public void EnableManualSyncTransforms()
        {
            // Enable the helper before turning auto sync off, so physics queries never go a frame
            // without synced transforms.
            syncTransformsHelper.enabled = true;
            Physics.autoSyncTransforms = false;
        }

        [EditorButton]
        /// <summary>
        /// disable manual physics transform synchorinziation
        /// <para>
        /// Disables pyhics transforms manual sync by disabling unity physics transform manual sync, as explained here https://docs.unity3d.com/ScriptReference/Physics.SyncTransforms.html
        /// </para>
        /// </summary>
        public void DisableManualSync()
        {

            syncTransformsHelper.enabled = false;
            Physics.autoSyncTransforms = true;

        }
    }
}
