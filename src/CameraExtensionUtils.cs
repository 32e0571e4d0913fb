using UnityEngine;

/*Extension methods to Camera class that allow detection of objects in camera view.*/

public static class CameraExtensionUtils {

	/// <summary>
	/// Gets the distance from camera centre to the specified target object
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="targetCamera">Target camera.</param>
	/// <param name="_targetObject">Target object.</param>
	public static float GetDistance(this Camera targetCamera, Transform _targetObject){
		return GetDistance(targetCamera, _targetObject.position);
	}
	/// <summary>
	/// Gets the distance from camera centre to the specified target point
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="targetCamera">Target camera.</param>
	/// <param name="_targetPoint">Target point.</param>
	public static float GetDistance(this Camera targetCamera, Vector3 _targetPoint){
		Vector3 targetInCameraSpace = targetCamera.transform.InverseTransformPoint(_targetPoint);
		// This is depth along the camera's forward axis, not straight-line distance. It is
		// negative behind the camera.
		return targetInCameraSpace.z;
	}
	/* Get camera size in world space units. Perspective camera size depends on the place where you check it from.
	// More info at https://forum.unity.com/threads/functions-to-calculate-width-and-height-of-the-orthographic-camera-component.616418/ */
	public static Vector2 GetSizeInWorldSpace(this Camera myCamera, float distanceFromCamera){
		Vector2 worldSize;
		// An orthographic view has the same size at every depth, so distanceFromCamera is ignored
		// there.
		if (myCamera.orthographic)
		{
			//So the orthographic size is half the size of the vertical viewing volume.
			float vertical  = 2f * myCamera.orthographicSize;
			float horizontal= vertical * myCamera.aspect;
			worldSize = new Vector2(horizontal, vertical);
		}
		else
		{
			// For example, fieldOfView 60 at distance 10 gives 2*10*tan(30°) ≈ 11.55 high. With
			// aspect 1.5 that is ≈ 17.32 wide.
			float vertical = 2f * distanceFromCamera * Mathf.Tan(myCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
			float horizontal= vertical * myCamera.aspect;
			worldSize = new Vector2(horizontal, vertical);
		}
		return worldSize;
	}
}
