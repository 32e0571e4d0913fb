// Stand-in for UnityEngine.RectTransform (Unity engine): anchors, pivot and size, laid out in screen pixels under a screen-space canvas.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                Vector2 delta = value - offsetMin;
                sizeDelta -= delta;
                anchoredPosition += Vector2.Scale(delta, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 delta = value - offsetMax;
                sizeDelta += delta;
                anchoredPosition += Vector2.Scale(delta, pivot);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); }
            // Only x and y are kept, so z is dropped. Unity's setter also writes z into
            // localPosition.z.
            set { anchoredPosition = value; }
        }

        /// <summary>The rectangle in this transform's own space, relative to its pivot.</summary>
        public Rect rect
        {
            get
            {
                Rect screen = ScreenRect();
                return new Rect(-pivot.x * screen.width, -pivot.y * screen.height, screen.width, screen.height);
            }
        }

        /// <summary>Where the rectangle lies on the screen, in pixels: the whole screen for a root (canvas) transform.</summary>
        internal Rect ScreenRect()
        {
            RectTransform p = parent as RectTransform;
            if (p == null) return new Rect(0f, 0f, Screen.width, Screen.height);
            Rect pr = p.ScreenRect();
            Vector2 aMin = pr.min + Vector2.Scale(pr.size, anchorMin);
            Vector2 aMax = pr.min + Vector2.Scale(pr.size, anchorMax);
            Vector2 size = aMax - aMin + sizeDelta;
            Vector2 pivotPoint = aMin + Vector2.Scale(aMax - aMin, pivot) + anchoredPosition;
            Vector2 min = pivotPoint - Vector2.Scale(size, pivot);
            return new Rect(min.x, min.y, size.x, size.y);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = parent is RectTransform p ? p.ScreenRect().size : new Vector2(Screen.width, Screen.height);
            Vector2 sd = sizeDelta;
            int i = (int)axis;
            sd[i] = size - parentSize[i] * (anchorMax[i] - anchorMin[i]);
            sizeDelta = sd;
        }

        /// <summary>
        /// The corners come from the pixel layout alone, so the rotation and scale of this
        /// transform and its parents are ignored, and z is always 0. Unity applies the full world
        /// transform.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            Rect r = ScreenRect();
            corners[0] = new Vector3(r.xMin, r.yMin, 0f);
            corners[1] = new Vector3(r.xMin, r.yMax, 0f);
            corners[2] = new Vector3(r.xMax, r.yMax, 0f);
            corners[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public enum Axis
        {
            Horizontal,
            Vertical
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return rect.ScreenRect().Contains(screenPoint);
        }

        /// <summary>
        /// The camera is ignored, and the local-point variant below always returns true. Unity
        /// projects through the camera for camera-space and world-space canvases.
        /// </summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return RectangleContainsScreenPoint(rect, screenPoint);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Rect r = rect.ScreenRect();
            localPoint = screenPoint - (r.min + Vector2.Scale(r.size, rect.pivot));
            return true;
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }
}
