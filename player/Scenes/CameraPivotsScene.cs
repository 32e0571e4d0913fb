using Assets.Angry_Birds_Style.Scripts.canonBallGame.utilities.debugging;
using Assets.Camera_Extend_In_Direction.Examples;
using Assets.Cyborg_Assets.Camera_Edges.Examples.scripts;
using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples;
using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples.scripts;
using com.cyborgAssets.camera;
using UnityEngine;
using UnityEngine.UI;

namespace Player.Scenes
{
    /// <summary>
    /// The camera pivots example: an object held at each of the eight pivots of the view, the
    /// probe marker, the camera mover with a rig, and the scene picker. Built with a perspective
    /// camera, or an orthographic one.
    /// </summary>
    public static class CameraPivotsScene
    {
        public static void Build(bool orthographic)
        {
            // The camera sits at the rig's position and keeps it when parented, so its local
            // position is zero. Moving the rig, which CameraMoveTest reaches through topParent,
            // moves the camera.
            GameObject rig = Art.Object("CameraRig", new Vector3(0f, 0f, -10f));
            Camera camera = Art.MainCamera(new Vector3(0f, 0f, -10f), orthographic);
            camera.transform.SetParent(rig.transform, true);
            camera.gameObject.AddComponent<SmoothZoom>().targetCamera = camera;

            // 10 is the camera's distance from the z = 0 plane the scene objects sit on, with the
            // camera at z = -10.
            Art.Object("Distance", Vector3.zero).AddComponent<Distance>().distance = 10f;

            Art.Object("StayAtTopLeft", Vector3.zero).AddComponent<StayAtTopLeft>();
            Art.Object("StayAtTopCenter", Vector3.zero).AddComponent<StayAtTopCenter>();
            Art.Object("StayAtTopRight", Vector3.zero).AddComponent<StayAtTopRight>();
            Art.Object("StayAtRightCenter", Vector3.zero).AddComponent<StayAtRightCenter>();
            Art.Object("StayAtBottomRight", Vector3.zero).AddComponent<StayAtBottomRight>();
            Art.Object("StayAtBottomCenter", Vector3.zero).AddComponent<StayAtBottomCenter>();
            Art.Object("StayAtBottomLeft", Vector3.zero).AddComponent<StayAtBottomLeft>();
            Art.Object("StayAtLeftCenter", Vector3.zero).AddComponent<StayAtLeftCenter>();

            GameObject marker = Art.Object("X", Vector3.zero);
            CameraPivotsTest pivotsTest = Art.Object("CameraPivotsTest", Vector3.zero).AddComponent<CameraPivotsTest>();
            pivotsTest.targetCamera = camera;
            pivotsTest.xGameObject = marker.transform;

            // The target sits off centre at (3, 2).
            GameObject target = Art.Object("Target", new Vector3(3f, 2f, 0f));
            CameraMoveTest moveTest = Art.Object("CameraMoveTest", Vector3.zero).AddComponent<CameraMoveTest>();
            moveTest.targetGO = target;
            moveTest.topParent = rig;

            BuildSceneSelector();
        }

        /// <summary>The scene picker: a canvas with its dropdown, the dropdown's label and arrow.</summary>
        static void BuildSceneSelector()
        {
            GameObject canvasObject = new GameObject("SceneSelectorCanvas");
            canvasObject.AddComponent<RectTransform>();
            Canvas canvas = canvasObject.AddComponent<Canvas>();
            GameObject dropDownObject = new GameObject("SceneDropdown");
            dropDownObject.AddComponent<RectTransform>();
            // Parented with worldPositionStays false, so it keeps its local layout under the
            // canvas.
            dropDownObject.transform.SetParent(canvasObject.transform, false);
            dropDownObject.AddComponent<Image>();
            Dropdown dropDown = dropDownObject.AddComponent<Dropdown>();
            GameObject label = new GameObject("Label");
            label.transform.SetParent(dropDownObject.transform, false);
            dropDown.captionText = label.AddComponent<Text>();
            GameObject arrow = new GameObject("Arrow");
            arrow.transform.SetParent(dropDownObject.transform, false);
            arrow.AddComponent<Image>();

            SceneSelector selector = new GameObject("SceneSelector").AddComponent<SceneSelector>();
            selector.dropDown = dropDown;
            selector.label = label;
            selector.arrow = arrow;
            selector.canvas = canvas;
            selector.autoLoadNextSceneInEditor = false;
        }
    }
}
