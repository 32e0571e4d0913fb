/*
 * Eases the camera's zoom, orthographicSize or fieldOfView, toward a target: ZoomTo stores it and
 * enables the component, each Update closes part of the gap, and within 0.0025 it snaps and
 * disables itself.
 */
using UnityEngine;

namespace com.cyborgAssets.camera {
	public class SmoothZoom : MonoBehaviour {
		
		public Camera targetCamera;
		
		private float targetZoom;
		private float currentZoom;
		public float smoothing = 3f;

		public void ZoomTo(float target){
			targetZoom = target;
			enabled = true;
		}

		public void StopZooming(){
			enabled = false;
		}

		void Awake () {		
			// Starts disabled so Update only runs after ZoomTo.
			enabled = false;
		}

		void Update(){

			currentZoom = GetZoom ();

			// Per-frame fraction is deltaTime*smoothing, e.g. 0.016*3≈0.048; Lerp clamps values
			// above 1.
			currentZoom = Mathf.Lerp (currentZoom, targetZoom, Time.deltaTime * smoothing);

			SetZoom(currentZoom);

			if (Mathf.Abs (currentZoom - targetZoom) < 0.0025f) {
					SetZoom(targetZoom);
					enabled = false;
			}

		}
		private float GetZoom() {
			if (targetCamera.orthographic) {
				return targetCamera.orthographicSize;
			}
			else {
				return targetCamera.fieldOfView;
			}
		}

		private void SetZoom(float _zoomValue) {
			if (targetCamera.orthographic) {
				targetCamera.orthographicSize = _zoomValue;
			}
			else {
				targetCamera.fieldOfView = _zoomValue;
			}
		}

	}

}
