/*
 * Each pair of overloads reads the current world point of one view pivot from the
 * CameraExtensionGetPivots methods, then passes it with the target to MoveBy, which shifts
 * topParent in world space by the gap between them. The shorter overload moves the camera's own
 * GameObject. The longer one moves a given object, which must carry the camera for the pivot to
 * land on the target; the camera then keeps its local offset. The pivot is measured before the
 * move and the shift is a pure translation, so one call is enough while nothing rotates or
 * rescales the camera in between.
 */
using UnityEngine;

namespace Assets.Camera_Extend_In_Direction
{
    /// <summary>
    /// Moves a camera, or the topParent that carries it, so that one pivot of its view (on the plane
    /// distanceFromCamera in front of it) lands on a target point, as the collider movers do for
    /// colliders. Each method returns the displacement it applied.
    /// </summary>
    public static class CameraExtensionMoveByPivots
    {
        #region Center

        /// <summary>
        /// Passing camera.gameObject as topParent translates the camera itself.
        /// </summary>
        public static Vector3 MoveCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveCenterTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            // Only the pivot on the distanceFromCamera plane is aligned. If targetPoint lies off
            // that plane, the camera also moves along its view axis, and the pivots at other
            // depths end up away from the target.
            return MoveBy(camera.GetCenter(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region RightCenter

        public static Vector3 MoveRightCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveRightCenterTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveRightCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetRightPosition(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region LeftCenter

        public static Vector3 MoveLeftCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveLeftCenterTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveLeftCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetLeftPosition(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region TopCenter

        public static Vector3 MoveTopCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveTopCenterTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveTopCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetTopPosition(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region BottomCenter

        public static Vector3 MoveBottomCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveBottomCenterTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveBottomCenterTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetBottomPosition(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region TopRight

        public static Vector3 MoveTopRightTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveTopRightTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveTopRightTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            // On a perspective camera the corner offsets from the centre grow with
            // distanceFromCamera, so the same target gives a different move at each depth.
            return MoveBy(camera.GetTopRight(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region TopLeft

        public static Vector3 MoveTopLeftTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveTopLeftTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveTopLeftTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetTopLeft(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region BottomRight

        public static Vector3 MoveBottomRightTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveBottomRightTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveBottomRightTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetBottomRight(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        #region BottomLeft

        public static Vector3 MoveBottomLeftTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera)
        {
            return MoveBottomLeftTo(camera, targetPoint, distanceFromCamera, camera.gameObject);
        }

        public static Vector3 MoveBottomLeftTo(this Camera camera, Vector3 targetPoint, float distanceFromCamera, GameObject topParent)
        {
            return MoveBy(camera.GetBottomLeft(distanceFromCamera), targetPoint, topParent);
        }

        #endregion

        /// <summary>
        /// With the pivot at (2, 5, 0) and the target at (0, 0, 0), moveValue is (-2, -5, 0);
        /// translating by it puts the pivot exactly on the target. A pivot already on the target
        /// gives a zero vector and no move.
        /// </summary>
        static Vector3 MoveBy(Vector3 currentPoint, Vector3 targetPoint, GameObject topParent)
        {
            // Target minus current points from the pivot to the target; swapping the operands
            // would move the view away by the same distance.
            Vector3 moveValue = targetPoint - currentPoint;
            // Space.World applies the vector along the world axes. In Space.Self it would be read
            // along topParent's rotated axes and would miss the target.
            topParent.transform.Translate(moveValue, Space.World);
            // Returning the applied vector lets callers shift other objects by the same amount.
            return moveValue;
        }
    }
}
