/*
 * Declares an empty ScriptableObject asset type with no members yet.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodGUIObjectsCreator : ScriptableObject {

       
    }
}
