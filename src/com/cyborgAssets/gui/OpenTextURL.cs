/*
 * Opens the text currently shown in the assigned label as a URL.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui
{
    public class OpenTextURL : MonoBehaviour
    {
        public Text label;

        public void OpenTextURLFunction()
        {
            Application.OpenURL(label.text);
        }
    }
}
