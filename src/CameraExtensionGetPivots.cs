/*
 * Each public method fixes one viewport coordinate pair and hands it to GetViewportPoint. The pair
 * uses 0 for the left or bottom edge, 0.5 for the middle and 1 for the right or top edge. The
 * result follows the camera's transform, projection and viewport rect, so it must be read again
 * after any of these change.
 */
using UnityEngine;

/// <summary>
/// Extension methods on Camera that give the world point of a corner, an edge middle or the centre
/// of the camera's view, on the plane distanceFromCamera in front of it.
/// </summary>
public static class CameraExtensionGetPivots
{
    #region Top

    /// <summary>
    /// Viewport y runs upward, so the top row uses a y of 1, and an x of 0 picks the left edge.
    /// </summary>
    public static Vector3 GetTopLeft(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0f, 1f, distanceFromCamera);
    }

    public static Vector3 GetTopPosition(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0.5f, 1f, distanceFromCamera);
    }

    public static Vector3 GetTopRight(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 1f, 1f, distanceFromCamera);
    }

    #endregion

    #region Middle

    public static Vector3 GetLeftPosition(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0f, 0.5f, distanceFromCamera);
    }

    public static Vector3 GetCenter(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0.5f, 0.5f, distanceFromCamera);
    }

    public static Vector3 GetRightPosition(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 1f, 0.5f, distanceFromCamera);
    }

    #endregion

    #region Bottom

    public static Vector3 GetBottomLeft(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0f, 0f, distanceFromCamera);
    }

    public static Vector3 GetBottomPosition(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 0.5f, 0f, distanceFromCamera);
    }

    public static Vector3 GetBottomRight(this Camera camera, float distanceFromCamera)
    {
        return GetViewportPoint(camera, 1f, 0f, distanceFromCamera);
    }

    #endregion

    /// <summary>
    /// Unity reads the z of a viewport point as the world distance in front of the camera. For a
    /// perspective camera with a 60 degree vertical field of view at distance 10, the top edge sits
    /// 10 × tan 30° ≈ 5.77 units above the centre. An orthographic camera gives the same offsets at
    /// any depth.
    /// </summary>
    static Vector3 GetViewportPoint(Camera camera, float viewportX, float viewportY, float distanceFromCamera)
    {
        return camera.ViewportToWorldPoint(new Vector3(viewportX, viewportY, distanceFromCamera));
    }
}
