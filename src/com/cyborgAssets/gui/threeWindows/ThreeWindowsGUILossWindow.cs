/*
 * Holds only a reference to a loss window GameObject.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.threeWindows
{
    public class ThreeWindowsGUILossWindow : MonoBehaviour
    {
        public GameObject lossWindow;
    }
}
