// Stand-in for UnityEngine.Canvas and CanvasGroup (Unity engine): the root of a screen-space UI; nothing is drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool overrideSorting;
        public float planeDistance = 100f;
        public float scaleFactor = 1f;

        public bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas[] all = GetComponentsInParent<Canvas>(true);
                return all[all.Length - 1];
            }
        }

        /// <summary>
        /// Empty in this stub; Unity rebuilds every canvas's layout.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }

    public sealed class CanvasRenderer : Component
    {
        /// <summary>
        /// Ignores alpha in this stub; Unity sets the renderer's alpha.
        /// </summary>
        public void SetAlpha(float alpha)
        {
        }
    }
}
