/*
 * Shows a direction arrow for the local player only and slides the arrow body forward as the
 * virtual joystick tilts harder.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeArrowController : MonoBehaviour
    {    
        public SnakeRefsCore snakeRefsCore;
		public Transform arrowParent;
		public Transform arrowBody;

        private Vector3 startLocalPos;
        public float extraZ = 4.25f;

        public float extraZBase = .75f;

		void Start()
		{
            if(snakeRefsCore == null)
                return;

			if(snakeRefsCore.playerType != PlayerType.LocalPlayer)
			{
				arrowParent.gameObject.SetActive(false);
				return;
			}

            // Baseline that UpdateArrowZ offsets from on each call, so the offset never
            // accumulates.
            startLocalPos = arrowBody.localPosition;
		}

		[EditorButton]
		public void ArrowLookAt(Vector3 pointToLookAt)
		{
			arrowParent.LookAt(pointToLookAt);
		}
        public void UpdateArrowZ()
        {
			Vector2 joystickVector = snakeRefsCore.snakeController.GetVirtualJoystickVector();
			float joystickTilt = joystickVector.magnitude;
            Vector3 localPosNew = arrowBody.localPosition;
			localPosNew = startLocalPos;

			// With no tilt the arrow sits 0.75 ahead of its start; full tilt (magnitude 1) adds
			// 4.25, for a total of 5.0.
			localPosNew.z += joystickTilt * extraZ + extraZBase;
            arrowBody.localPosition = localPosNew;
        }
    }

}
