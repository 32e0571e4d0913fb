using UnityEngine;

namespace Assets.com.cyborgAssets.iphoneNotch.notchSolver
{
    //attach this to this gameObject inside a notched canvas
    public class IphoneNotchSolverCyborg : MonoBehaviour
    {
        [Header("Editor")]
        public bool editorSimulateNotch;

        /// <summary>
        /// Always returns false as written.
        /// </summary>
        public bool IsIphoneWithNotch()
        {
            return false;
        }
    }
}
