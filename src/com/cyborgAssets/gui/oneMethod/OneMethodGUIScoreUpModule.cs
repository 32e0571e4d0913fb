/*
 * Holds one pooled score-up's rect and two labels; showing and hiding toggle only the labels'
 * enabled flags and leave the GameObject active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.oneMethod {
    public class OneMethodGuiScoreUpModule : MonoBehaviour {

        public RectTransform rectTransformMine;
        public Text scoreLabel;
        public Text scoreValueLabel;

        public void EnableGUI () {
            scoreLabel.enabled = true;
            scoreValueLabel.enabled = true;
        }

        public void DisableGUI () {
            scoreLabel.enabled = false;
            scoreValueLabel.enabled = false;
        }

    }
}
