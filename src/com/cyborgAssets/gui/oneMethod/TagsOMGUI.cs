/*
 * Holds a string tag constant whose value equals its own name.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod
{
    public class TagsOMGUI
    {
        public const string OMGUI_SnakeIO_MainMenu = "OMGUI_SnakeIO_MainMenu";
    }
}
