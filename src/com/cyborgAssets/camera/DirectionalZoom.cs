using UnityEngine;

namespace com.cyborgAssets.camera {

	/*By default cameras zoom from the centre. Most of the time that's the wrong behaviour. So use it for the opposite corners.
	Such as left/top side = top left
	*/
	[ExecuteInEditMode]
	public class DirectionalZoom : MonoBehaviour {

	[Tooltip("true = Execute this script in unity editor without running the game")]
	public bool runInEditor = true;


		public enum XPivotTypes {none, left, right}	
		public XPivotTypes xPivot;

		
		public enum YPivotTypes {none, top, bottom}
		public YPivotTypes yPivot;

		public Camera targetCamera;

		[Tooltip("only required for 3d perspective cameras")]
		public float distance = 5f;

		[Tooltip("Keep disabled for 2D orthographic cameras to save performance \n- auto updates the distance to the target object")]
		public bool autoUpdateDistance;

		[Tooltip("The player or target object whose plane will be used as reference to update the distance (only required for 3d perspective cameras)")]
		public Transform targetObject;

		private Vector2 previousWorldSize;
		private float previousZoom;

		public void UpdateDistance(Transform _targetObject){
			this.distance = GetDistance(_targetObject);
		}

		/*Gets the distance from camera centre to the specified target object*/
		public float GetDistance(Transform _targetObject){
			Vector3 targetInCameraSpace = this.targetCamera.transform.InverseTransformPoint(_targetObject.position);
			return targetInCameraSpace.z;
		}

		void Awake() {
			UpdatePreviousValues();
		}

		/// <summary>
		/// LateUpdate runs after every Update, so a zoom changed this frame (for example by
		/// SmoothZoom) is compensated before rendering.
		/// </summary>
		void LateUpdate() {
			if (!runInEditor && !Application.isPlaying) {
				return;
			}
			// Orthographic world size does not depend on distance, so the distance is only
			// refreshed for perspective cameras.
			if (!targetCamera.orthographic) {
				// For performance reasons trees, walls etc which are constant ignore distance update
				if (autoUpdateDistance) {
					UpdateDistance(this.targetObject);
				}
			}

			float currentZoom = GetZoom();

			// The camera is only shifted when the zoom value has actually changed since the last
			// adjustment; until then the stored size follows the distance.
			if (previousZoom == currentZoom) {
				previousWorldSize = GetSizeInWorldSpace(targetCamera, distance);
				return;
			}

			Vector2 currentWorldSize = GetSizeInWorldSpace(targetCamera, distance);
			Vector2 scaleDistance = currentWorldSize - previousWorldSize;
			// Half of the size change moves the centre just enough to keep the chosen edge still.
			// For example, orthographic size 5→6 at aspect 2 grows the view from 20x10 to 24x12. A
			// left pivot then shifts the camera by +2 on x.
			Vector2 halfScaleDistance = scaleDistance * 0.5f;
			Vector3 offset = Vector3.zero;

			switch (xPivot) {
				case XPivotTypes.left:
					offset.x += halfScaleDistance.x;
					break;
				case XPivotTypes.right:
					offset.x -= halfScaleDistance.x;
					break;
			}

			switch (yPivot) { //camera is inversed
				case YPivotTypes.top:
					offset.y -= halfScaleDistance.y;
					break;
				case YPivotTypes.bottom:
					offset.y += halfScaleDistance.y;
					break;				
			}
			
			// Translate defaults to the camera's own axes, so the offset follows the camera's
			// rotation.
			targetCamera.transform.Translate(offset);

			// The baseline is stored only after the shift, so the next change is measured from
			// this zoom.
			previousWorldSize = currentWorldSize;
			previousZoom = currentZoom;

		}

		private float GetZoom() {
			if (targetCamera.orthographic) {
				return targetCamera.orthographicSize;
			}
			else {
				return targetCamera.fieldOfView;
			}
		}

		/*Used to update default values when a script parameter is changed within the scene view of unity editor*/
		void OnValidate()
		{
			if (this.targetCamera != null) {
				UpdatePreviousValues();
			}
		}

		private void UpdatePreviousValues() {
			// The distance is refreshed first, so the stored size uses the same plane that
			// LateUpdate will measure.
			if (autoUpdateDistance) {
				UpdateDistance(this.targetObject);
			}
			previousWorldSize = GetSizeInWorldSpace(this.targetCamera, distance);
			previousZoom = GetZoom();
		}

		/* Get camera size in world space units. Perspective camera size depends on the place where you check it from.
		// More info at https://forum.unity.com/threads/functions-to-calculate-width-and-height-of-the-orthographic-camera-component.616418/ */
		private static Vector2 GetSizeInWorldSpace(Camera myCamera, float distanceFromCamera) {
			Vector2 worldSize;
			if (myCamera.orthographic)
			{
				//So the orthographic size is half the size of the vertical viewing volume.
				float vertical  = 2f * myCamera.orthographicSize;
				float horizontal= vertical * myCamera.aspect;
				worldSize = new Vector2(horizontal, vertical);
			}
			else
			{
				float vertical = 2f * distanceFromCamera * Mathf.Tan(myCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
				float horizontal= vertical * myCamera.aspect;
				worldSize = new Vector2(horizontal, vertical);
			}

			return worldSize;
		}

	}

}
