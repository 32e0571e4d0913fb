/*
 * Sets one scoreboard entry's label text and tints its image in a single call.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.gui.oneMethod.snakeIO
{
    public class SnakeIO_InGameScoreBoardModule : MonoBehaviour
    {
        public UnityEngine.UI.Text label;
        public UnityEngine.UI.Image image;

        public void SetColorAndText(string text, Color color)
        {
            label.text = text;
            image.color = color;
        }
    }
}
