// Stand-in for Quick Outline's Outline (Chris Nolet), as the project renamed its namespace: keeps the outline settings, draws nothing.
using UnityEngine;

namespace outlineAssetNamespaceMine
{
    /// <summary>An outline around the object's renderers. Nothing is drawn; colour, width and mode are kept for whoever reads them.</summary>
    [DisallowMultipleComponent]
    public class Outline : MonoBehaviour
    {
        public enum Mode
        {
            OutlineAll,
            OutlineVisible,
            OutlineHidden,
            OutlineAndSilhouette,
            SilhouetteOnly
        }

        [SerializeField]
        Mode outlineMode;

        [SerializeField]
        Color outlineColor = Color.white;

        [SerializeField, Range(0f, 10f)]
        float outlineWidth = 2f;

        public Mode OutlineMode
        {
            get { return outlineMode; }
            set { outlineMode = value; }
        }

        public Color OutlineColor
        {
            get { return outlineColor; }
            set { outlineColor = value; }
        }

        public float OutlineWidth
        {
            get { return outlineWidth; }
            set { outlineWidth = value; }
        }
    }
}
