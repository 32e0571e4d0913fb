/*
 * Switches the scene between the main-menu snake display and gameplay. ShowMenuSnakeActions turns
 * on the menu camera, snake, menu object and, if useMenuGround is set, the ground. It also turns
 * off the gameplay follow camera's Camera, tags the menu camera "MainCamera", applies the selected
 * shop skin and tweens the camera to menuCameraPoint. ShopActions tweens the same camera to
 * shopCameraPoint. HideMenuSnakeActions undoes the show step, and Start runs the show step itself
 * when autoStartActions is set.
 */
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers.menuSnake;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.cyborgAssets.camera;
using DG.Tweening;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
	/// Description of MenuSnakeManager.
	/// </summary>
	public class MenuSnakeManager : MonoBehaviour
    {
        public ManagersRefs managersRefs;
        public MenuSnakeSkinModule menuSnakeSkinModule;
        public MenuSnakeAnimator menuSnakeAnimator;
        public MenuSnakeBlackBodyModule menuSnakeBlackBodyModule;

        public SnakeRefsCore snakeRefsCore;
        public Transform menuCameraPoint;
        public Transform shopCameraPoint;

        public GameObject menuCamera;
        public GameObject menuSnake;
        public GameObject menuGround;
        public GameObject menuObject;

        public bool useMenuGround = true;
        public bool autoStartActions = true;
        /// <summary>
        /// Seconds used by both the move tween and the rotate tween, so position and rotation
        /// arrive at the same time.
        /// </summary>
        [Header("Tween")]
        public float duration = 1f;

        private void Start()
        {
            if (autoStartActions)
            {
                ShowMenuSnakeActions();
                // The show step only activates the ground, so a ground left active in the scene
                // has to be turned off here when the menu should not use it.
                if (useMenuGround == false)
                {
                    menuGround.SetActive(false);
                }
            }
        }

        [EditorButton]
        public void ShowMenuSnakeActions()
        {
            menuCamera.SetActive(true);
            menuSnake.SetActive(true);

            if (useMenuGround)
            {
                menuGround.SetActive(true);
            }

            CameraFollowCyborg.instance.cameraMine.enabled = false;
            // Unity's Camera.main looks up this tag, so the menu camera takes over as main while
            // the follow camera is disabled.
            menuCamera.tag = "MainCamera";

            menuSnakeSkinModule.ApplySelectedShopSkin();

            // Rewinding any tweens already on the camera transform first keeps an unfinished
            // earlier move or rotate from running against the new ones.
            menuCamera.transform.DORewind();
            menuCamera.transform.DOMove(menuCameraPoint.position, duration, false);
            menuCamera.transform.DORotate(menuCameraPoint.eulerAngles, duration);

            menuObject.SetActive(true);
        }

        [EditorButton]
        public void ShopActions()
        {
            menuCamera.transform.DORewind();
            menuCamera.transform.DOMove(shopCameraPoint.position, duration, false);
            menuCamera.transform.DORotate(shopCameraPoint.eulerAngles, duration);
        }

        [EditorButton]
        public void HideMenuSnakeActions()
        {
            CameraFollowCyborg.instance.cameraMine.enabled = true;
            menuCamera.SetActive(false);
            // Retagging is the reverse of the show step, so Camera.main stops resolving to the
            // menu camera.
            menuCamera.tag = "Noneeeeeeeeeeeeeeeeeeeee";
            menuSnake.SetActive(false);
            menuGround.SetActive(false);
            menuObject.SetActive(false);
        }
    }
}
