/*
 * Scene component for exercising the BoxCollider2D pivot extensions by hand; each public
 * parameterless method runs one operation on myCollider2D using targetGO. The Test and
 * WithParentTo methods move the collider's object, or topParent, so the chosen pivot lands on
 * targetGO's current position. The Get methods do the reverse and place targetGO on the computed
 * pivot as a marker, and LogSizeScaled prints the world size. myCollider2D and targetGO must be
 * assigned before use, and topParent only for the WithParent methods.
 */
using UnityEngine;

namespace com.cyborgAssets.MoveByPivots
{
    public class Box2DMoveByPivotsTest : MonoBehaviour
    {
        /// <summary>
        /// Collider whose pivots are read and whose own GameObject is moved by the single-argument
        /// calls.
        /// </summary>
        public BoxCollider2D myCollider2D;
        /// <summary>
        /// Destination for the move methods, and the marker that the Get methods reposition.
        /// </summary>
        public GameObject targetGO;

        /// <summary>
        /// Object passed to the WithParent methods; it should be the collider's object or an
        /// ancestor, otherwise the collider does not move.
        /// </summary>
        public GameObject topParent;

        public void TestMoveCenter()
        {
            // targetGO's position is read at each call; with unrotated objects, a second call
            // without moving anything computes a zero offset.
            myCollider2D.MoveCenterTo(targetGO.transform.position);
        }

        public void TestMoveRightTo()
        {
            myCollider2D.MoveRightCenterTo(targetGO.transform.position);
        }

        public void TestMoveLeft()
        {
            myCollider2D.MoveLeftCenterTo(targetGO.transform.position);
        }

        public void TestMoveTop()
        {
            myCollider2D.MoveTopCenterTo(targetGO.transform.position);
        }

        public void TestMoveBottom()
        {
            myCollider2D.MoveBottomCenterTo(targetGO.transform.position);
        }

        public void TestMoveTopRight()
        {
            myCollider2D.MoveTopRightTo(targetGO.transform.position);
        }

        public void TestMoveTopLeft()
        {
            myCollider2D.MoveTopLeftTo(targetGO.transform.position);
        }

        public void TestMoveBottomRight()
        {
            myCollider2D.MoveBottomRightTo(targetGO.transform.position);
        }

        public void TestMoveBottomLeft()
        {
            myCollider2D.MoveBottomLeftTo(targetGO.transform.position);
        }


        public void GetCenter()
        {
            Vector3 centerPos = myCollider2D.GetCenter();
            // Writing the pivot into targetGO makes it visible in the scene, and a following move
            // to that same pivot would compute a zero offset.
            targetGO.transform.position = centerPos;
        }

        public void GetTopPosition()
        {
            Vector3 topPos = myCollider2D.GetTopPosition();
            targetGO.transform.position = topPos;
        }

        public void GetRightPos()
        {
            Vector3 rightPos = myCollider2D.GetRightPosition();
            targetGO.transform.position = rightPos;
        }

        public void GetBottomPos()
        {
            Vector3 bottomPos = myCollider2D.GetBottomPosition();
            targetGO.transform.position = bottomPos;
        }

        public void GetLeft()
        {
            Vector3 left = myCollider2D.GetLeftPosition();
            targetGO.transform.position = left;
        }

        public void GetTopRight()
        {
            Vector3 topRight = myCollider2D.GetTopRight();
            targetGO.transform.position = topRight;
        }

        public void GetBottomRight()
        {
            Vector3 bottomRight = myCollider2D.GetBottomRight();
            targetGO.transform.position = bottomRight;
        }

        public void GetBottomLeft()
        {
            Vector3 bottomLeft = myCollider2D.GetBottomLeft();
            targetGO.transform.position = bottomLeft;
        }

        public void GetTopLeft()
        {
            Vector3 topLeft = myCollider2D.GetTopLeft();
            targetGO.transform.position = topLeft;
        }

        public void LogSizeScaled()
        {
            Vector3 sizeScaled = myCollider2D.GetSizeScaled();
            // Logs width and height in world units; the z component is always 0 from
            // GetSizeScaled.
            Debug.Log("size scaled = " + sizeScaled.ToString());
        }

        public void MoveCenterWithParentTo()
        {
            // Moves topParent rather than the collider's own object, carrying every child along,
            // so the collider's center meets targetGO.
            myCollider2D.MoveCenterTo(targetGO.transform.position,topParent);
        }

        public void MoveLeftWithParentTo()
        {
            myCollider2D.MoveLeftCenterTo(targetGO.transform.position,topParent);
        }

        public void MoveRightWithParentTo()
        {
            myCollider2D.MoveRightCenterTo(targetGO.transform.position,topParent);
        }

        public void MoveTopWithParentTo()
        {
            myCollider2D.MoveTopCenterTo(targetGO.transform.position,topParent);
        }

        public void MoveBottomWithParentTo()
        {
            myCollider2D.MoveBottomCenterTo(targetGO.transform.position,topParent);
        }

        public void MoveTopRightWithParentTo()
        {
            myCollider2D.MoveTopRightTo(targetGO.transform.position,topParent);
        }

        public void MoveTopLeftWithParentTo()
        {
            myCollider2D.MoveTopLeftTo(targetGO.transform.position,topParent);
        }

        public void MoveBottomRightWithParentTo()
        {
            myCollider2D.MoveBottomRightTo(targetGO.transform.position,topParent);
        }

        public void MoveBottomLeftWithParentTo()
        {
            myCollider2D.MoveBottomLeftTo(targetGO.transform.position,topParent);
        }
    }
}
