using Assets.Cyborg_Assets.Camera_Extend_In_Direction.Examples.scripts;
using com.cyborgAssets.camera;
using UnityEngine;
using UnityEngine.UI;

namespace Player.Scenes
{
    /// <summary>
    /// The camera zoom example: an orthographic main camera that zooms keeping its top-left edges,
    /// a perspective camera that zooms keeping its bottom-right edges, and the InputField tester.
    /// </summary>
    public static class CameraZoomScene
    {
        public static void Build()
        {
            Camera main = Art.MainCamera(new Vector3(0f, 0f, -10f), true);
            // The main camera is orthographic and keeps its left and top edges while zooming.
            AddZoom(main, DirectionalZoom.XPivotTypes.left, DirectionalZoom.YPivotTypes.top);

            GameObject perspectiveObject = Art.Object("Perspective Camera", new Vector3(20f, 0f, -10f));
            Camera perspective = perspectiveObject.AddComponent<Camera>();
            perspective.enabled = true;
            DirectionalZoom perspectiveZoom = AddZoom(perspective, DirectionalZoom.XPivotTypes.right, DirectionalZoom.YPivotTypes.bottom);
            // 10 matches the camera's distance from z = -10 to the z = 0 plane.
            perspectiveZoom.distance = 10f;

            GameObject canvasObject = new GameObject("Canvas");
            canvasObject.AddComponent<RectTransform>();
            canvasObject.AddComponent<Canvas>();
            GameObject inputObject = new GameObject("ZoomInput");
            inputObject.AddComponent<RectTransform>();
            inputObject.transform.SetParent(canvasObject.transform, false);
            InputField input = inputObject.AddComponent<InputField>();
            input.text = "3";

            TestSmoothZoom tester = new GameObject("TestSmoothZoom").AddComponent<TestSmoothZoom>();
            // GetComponent finds the SmoothZoom that AddZoom put on the main camera, so AddZoom
            // must run first.
            tester.smoothZoom = main.GetComponent<SmoothZoom>();
            tester.inputField = input;
        }

        /// <summary>
        /// Both zoom scripts go on the camera's own object and target that camera.
        /// </summary>
        static DirectionalZoom AddZoom(Camera camera, DirectionalZoom.XPivotTypes x, DirectionalZoom.YPivotTypes y)
        {
            camera.gameObject.AddComponent<SmoothZoom>().targetCamera = camera;
            DirectionalZoom zoom = camera.gameObject.AddComponent<DirectionalZoom>();
            zoom.targetCamera = camera;
            zoom.xPivot = x;
            zoom.yPivot = y;
            return zoom;
        }
    }
}
