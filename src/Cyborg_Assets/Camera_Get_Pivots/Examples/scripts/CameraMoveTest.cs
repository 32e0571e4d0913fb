/*
 * Test hooks that move Camera.main by a named pivot: each method passes Camera.main, targetGO's
 * current world position and Distance.instance.distance to the matching
 * CameraExtensionMoveByPivots method. The methods in the parent region also pass topParent, using
 * the overload that takes a GameObject. Nothing is cached, so the target position and distance are
 * read at the moment of each call. Distance.instance must already be set by Distance's Awake.
 */
using Assets.Camera_Extend_In_Direction;
using UnityEngine;

namespace Assets.Cyborg_Assets.Camera_Get_Pivots.Examples.scripts
{
    public class CameraMoveTest : MonoBehaviour
    {
        /// <summary>
        /// Only its world position is used, read again on each call.
        /// </summary>
        public GameObject targetGO;
        /// <summary>
        /// Passed only by the methods in the parent region; the other methods do not use it.
        /// </summary>
        public GameObject topParent;

        /// <summary>
        /// All nine methods without a parent follow this pattern and differ only in the pivot they
        /// name.
        /// </summary>
        public void TestMoveCenter()
        {
            // Camera.main is looked up on every call, so the scene needs an enabled camera tagged
            // MainCamera or the call gets null.
            CameraExtensionMoveByPivots.MoveCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveRightTo()
        {
            CameraExtensionMoveByPivots.MoveRightCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveLeft()
        {
            CameraExtensionMoveByPivots.MoveLeftCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveTop()
        {
            CameraExtensionMoveByPivots.MoveTopCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }
        
        public void TestMoveBottom()
        {
            CameraExtensionMoveByPivots.MoveBottomCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveTopRight()
        {
            CameraExtensionMoveByPivots.MoveTopRightTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveTopLeft()
        {
            CameraExtensionMoveByPivots.MoveTopLeftTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveBottomRight()
        {
            CameraExtensionMoveByPivots.MoveBottomRightTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        public void TestMoveBottomLeft()
        {
            CameraExtensionMoveByPivots.MoveBottomLeftTo(Camera.main, targetGO.transform.position, Distance.instance.distance);
        }

        #region Test with parent
        /// <summary>
        /// Same nine pivots as above, each with topParent as the extra argument.
        /// </summary>
        public void MoveCenterWithParentTo()
        {
            // targetGO's position is still the goal point; topParent only fills the GameObject
            // parameter of the overload.
            CameraExtensionMoveByPivots.MoveCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveLeftWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveLeftCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveRightWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveRightCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveTopWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveTopCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveBottomWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveBottomCenterTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveTopRightWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveTopRightTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveTopLeftWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveTopLeftTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveBottomRightWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveBottomRightTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }

        public void MoveBottomLeftWithParentTo()
        {
            CameraExtensionMoveByPivots.MoveBottomLeftTo(Camera.main, targetGO.transform.position, Distance.instance.distance, topParent);
        }
        #endregion

    }
}
