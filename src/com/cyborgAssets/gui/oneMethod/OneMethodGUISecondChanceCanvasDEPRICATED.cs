/*
 * Declares an empty MonoBehaviour with no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodGUISecondChanceCanvasDEPRICATED : MonoBehaviour {
    }

}
