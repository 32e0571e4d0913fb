/*
 * Drives one snake each frame according to its movement type: joystick or mouse steering, fixed
 * forward movement with arrows, or delegation to the AI or timeline modules. The component starts
 * disabled by default and listens to the global game events, enabling itself when gameplay starts
 * and pausing when the game is lost; pausing can also deactivate the whole snake. In joystick mode
 * it also reads touches or the right mouse button to decide whether the snake runs at double
 * speed. For the local player, it reports each speed-up to the tutorial manager.
 */
using UnityEngine;
using Assets.com.cyborgAssets.utils;
using Assets.com.cyborgAssets.events;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeController : MonoBehaviour
    {

        public enum MovementTypeEnum { virtualJoystick, mouseRaycast, none, arrows, AI, Timeline };

        public enum UpdateMethodEnum { update, fixedUpdate };
        /// <summary>
        /// Only the matching one of Update or FixedUpdate calls UpdateMine, so the snake moves once
        /// per frame or once per physics step, never both.
        /// </summary>
        public UpdateMethodEnum updateMethodType;

        public MovementTypeEnum movementType;

        public bool awakeDisabled = true;
        public bool deactivateOnLossInTimeline = true;

        public bool deactivateOnPause;

        public SnakeRefsCore snakeRefsCore;

        [Header("Virtual Joystick")]
        public float joystickMagnitudeThreshold = 0.2f;

        /// <summary>
        /// Time of the last touch Began, in seconds since level load; taps closer together than
        /// 0.25 s count toward a double tap.
        /// </summary>
        public float lastTouchTime = 0.0f;
        public int tapCounter = 0;

        public bool doubleSpeedActive = false;

        public Touch modifiedTouch;

        [Header("Pub for debug")]
        [SerializeField]
        private Vector2 debugJoystickVector;

        void Awake()
        {
            // A disabled component gets no Update or FixedUpdate calls, so the snake stays still
            // until UnPauseSnake runs. The event subscriptions below still work while the
            // component is disabled.
            if (awakeDisabled)
            {
                enabled = false;
            }

            GameEventsCyborg.StartGamePlay += OnStartGamePlay;
            GameEventsCyborg.LostGame += OnLostGame;
        }

        private void OnDestroy()
        {
            GameEventsCyborg.StartGamePlay -= OnStartGamePlay;
            GameEventsCyborg.LostGame -= OnLostGame;

        }

        private void OnLostGame(int _score)
        {
            PauseSnake();
        }

        [EditorButton]
        void TestOnLostGame()
        {
            OnLostGame(10);
        }

        [EditorButton]
        void OnStartGamePlay()
        {
            UnPauseSnake();
        }

        //----------------------------

        //pause
        [EditorButton]
        public void PauseSnake()
        {
            enabled = false;

            if (deactivateOnLossInTimeline)
            {
                if (movementType == MovementTypeEnum.Timeline)
                {
                    // Timeline-driven snakes are hidden on pause when deactivateOnLossInTimeline
                    // is set, whatever deactivateOnPause says.
                    snakeRefsCore.gameObject.SetActive(false);
                }
            }

            if (deactivateOnPause)
            {
                snakeRefsCore.gameObject.SetActive(false);
            }
        }

        [EditorButton]
        public void UnPauseSnake()
        {
            awakeDisabled = false;

            enabled = true;

            if (!snakeRefsCore.gameObject.activeSelf)
            {
                snakeRefsCore.gameObject.SetActive(true);
            }
        }

        //------------------------------
        void FixedUpdate()
        {
            if (updateMethodType != UpdateMethodEnum.fixedUpdate)
            {
                return;
            }

            UpdateMine();
        }

        void Update()
        {
            if (updateMethodType != UpdateMethodEnum.update)
            {
                return;
            }

            UpdateMine();
        }

        void UpdateMine()
        {
            switch (movementType)
            {
                case MovementTypeEnum.mouseRaycast:
                    MoveLookAtMouseRaycast();
                    break;

                case MovementTypeEnum.virtualJoystick:
                    MoveLookAtVirtualJoystick();
                    break;

                case MovementTypeEnum.none:
                    break;
                case MovementTypeEnum.arrows:
                    snakeRefsCore.snakeModule.Move(Vector3.zero, true, false, true);
                    break;

                case MovementTypeEnum.AI:
                    snakeRefsCore.snakeAIModule.UpdateMine();
                    break;

                case MovementTypeEnum.Timeline:
                    snakeRefsCore.timelineModule.UpdateMine();
                    break;

                default:
                    break;
            }
        }

        #region virtual joystick

        public void MoveLookAtMouseRaycast()
        {

            Vector3 mousePos = Input.mousePosition;
            // ScreenToWorldPoint needs a depth, and 10 places the target point 10 units in front
            // of the main camera.
            mousePos.z = 10;
            Vector3 mouseInWorldPos = Camera.main.ScreenToWorldPoint(mousePos);
            snakeRefsCore.snakeModule.Move(mouseInWorldPos, false, false, true);

        }

        public Vector2 GetVirtualJoystickVector()
        {
			Joystick joystick = snakeRefsCore.managersRefs.joystick;
			float x = joystick.Horizontal;
			float z = joystick.Vertical;
			return new Vector2(x, z);
		}

		public void MoveLookAtVirtualJoystick()
		{
			Joystick joystick = snakeRefsCore.managersRefs.joystick;
			float x = joystick.Horizontal;
			float z = joystick.Vertical;
            debugJoystickVector = new Vector2(x, z);

            Vector2 joystickVector = new Vector2(x, z);

			if (PlatformInfo.IsAndroid_OR_IOS())
			{

                if(Input.touchCount > 0)
                {
					Touch touch = Input.touches[0];
					modifiedTouch = touch;
					if (touch.phase == TouchPhase.Ended)
					{
						// On touch devices only a lifted finger clears the boost, so it lasts
						// while the second tap is held, even after the counter resets.
						doubleSpeedActive = false;
					}

					if (touch.phase == TouchPhase.Moved)
					{
						tapCounter = 0;
					}

					// This is checked before the Began test. A new tap 0.20 s after the last Began
					// keeps the counter, so 1 becomes 2 and the boost turns on. After 0.40 s the
					// counter resets to 0 and the new tap counts as 1.
					if (Time.timeSinceLevelLoad - lastTouchTime > 0.25f)
					{
						tapCounter = 0;
					}

					if (touch.phase == TouchPhase.Began)
					{
						lastTouchTime = Time.timeSinceLevelLoad;
						tapCounter += 1;
					}

					// A second tap already lifted leaves no boost behind.
					if (tapCounter >= 2 && touch.phase != TouchPhase.Ended)
					{
						doubleSpeedActive = true;
					}
				}

				
			}
			else
			{
				// Off mobile, the boost simply follows whether the right mouse button is held.
				if (Input.GetMouseButton(1))
				{
					doubleSpeedActive = true;
				}
				else
				{
					doubleSpeedActive = false;
				}
			} //not android or ios


			if (
				snakeRefsCore.playerType == PlayerType.LocalPlayer
				&&
				doubleSpeedActive
			)
			{
				snakeRefsCore.managersRefs.tutorialManager.RegisterSnakeSpeedUp();
			}


			// Small tilts count as no input: (0.1, 0.1) has a magnitude of about 0.14, under the
			// 0.2 default, so the snake keeps its heading.
			if (joystickVector.magnitude < joystickMagnitudeThreshold)
			{
				snakeRefsCore.snakeModule.MoveForward(doubleSpeedActive);
			}
			else
			{
				snakeRefsCore.snakeModule.MoveLookAtUIDirectionFromCamera(new Vector2(x, z), doubleSpeedActive);
			}
		}

		#endregion

    }


}
