/*
 * Lets a scene object keep a reference to an objects-creator asset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodGUIObjectsCreatorReferencor : MonoBehaviour {
        public OneMethodGUIObjectsCreator objectsCreator;
    }
}
