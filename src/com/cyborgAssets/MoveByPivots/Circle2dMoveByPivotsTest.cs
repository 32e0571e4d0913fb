/*
 * Exercises the static helpers of Circle2DMoveByPivots on one circle collider through
 * parameterless public methods that share targetGO as both goal and marker. Move methods read
 * targetGO's world position and pass it with myCircleCollider2D to the matching helper. The
 * ...WithParentTo methods add topParent as a third argument. Getters store the helper's returned
 * point in targetGO's position, so the goal of the next move call depends on which getter ran
 * last.
 */
namespace com.cyborgAssets.MoveByPivots
{
    using UnityEngine;
    
    /// <summary>
    /// Holds no state beyond its inspector fields, which every method reads at call time; they need
    /// to be assigned first, and an unset targetGO throws on its transform access.
    /// </summary>
    public class Circle2dMoveByPivotsTest : MonoBehaviour
    {
        //================================================================================
        // THIS IS SET UP AS JUST OBJECTS WITH CIRCLE COLLIDERS, BUT
        // IT WORKS ALSO WITH CIRCLE OBJECTS, TEXTURE CIRCLES, SPRITES,
        // TEXTURE 2D'S, ANYTHING THAT HAS COMPONENT COLLIDER, or
        // X & Y PIVOTE POINTS OF ANY KIND!
        //================================================================================

        //================================================================================
        // instance
        //================================================================================
        public CircleCollider2D myCircleCollider2D;
        /// <summary>
        /// Read by every move method as the goal and overwritten by every getter, so it links the
        /// two groups of methods.
        /// </summary>
        public GameObject targetGO;
        /// <summary>
        /// Read only by the ...WithParentTo methods; the Test methods use the two-argument helpers.
        /// </summary>
        public GameObject topParent;

        //================================================================================
        // methods
        //...one pivot will move a whole object in a specific direction, like
        //   up / left / right / down. It moves all other child objects too!
        //...a target point can be set to make a shift to match position,
        //   like a target position when combining object edge collider layouts.
        //================================================================================
        public void TestMoveCenter()
        {
            // The position is a Vector3 struct copied at this moment, so moving targetGO later
            // leaves this call's goal unchanged.
            Circle2DMoveByPivots.MoveCenterTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveRightTo()
        {
            // The method is named TestMoveRightTo, but the helper it calls is MoveRightCenterTo.
            Circle2DMoveByPivots.MoveRightCenterTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveLeft()
        {
            // Passes only the collider and the goal; no parent object is given.
            Circle2DMoveByPivots.MoveLeftCenterTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTop()
        {
            Circle2DMoveByPivots.MoveTopCenterTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottom()
        {
            // Run GetBottomPos first and this call is handed the collider's own current bottom
            // point as its goal.
            Circle2DMoveByPivots.MoveBottomCenterTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTopRight()
        {
            Circle2DMoveByPivots.MoveTopRightTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTopLeft()
        {
            // Example order: GetBottomRight, then this; targetGO holds the bottom-right point, so
            // the helper is asked to put the top-left pivot there.
            Circle2DMoveByPivots.MoveTopLeftTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottomRight()
        {
            Circle2DMoveByPivots.MoveBottomRightTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottomLeft()
        {
            // Like every single-object move here, it ignores topParent entirely.
            Circle2DMoveByPivots.MoveBottomLeftTo(myCircleCollider2D, targetGO.transform.position);
        }

        //================================================================================
        // Get Positions
        //================================================================================
        public void GetCenter()
        {
            // Writing the result into targetGO both marks the point visibly and sets the goal for
            // the next move call.
            var centerPos = Circle2DMoveByPivots.GetCenter(myCircleCollider2D);
            targetGO.transform.position = centerPos;
        }

        //================================================================================
        public void GetTopPosition()
        {
            // Replaces any goal set earlier, so a following move uses this top point.
            var topPos = Circle2DMoveByPivots.GetTopPosition(myCircleCollider2D);
            targetGO.transform.position = topPos;
        }

        //================================================================================
        public void GetRightPos()
        {
            // The helper called is GetRightPosition even though the method name ends in Pos.
            var rightPos = Circle2DMoveByPivots.GetRightPosition(myCircleCollider2D);
            targetGO.transform.position = rightPos;
        }

        //================================================================================
        public void GetBottomPos()
        {
            // The whole returned Vector3 is assigned, z included.
            var bottomPos = Circle2DMoveByPivots.GetBottomPosition(myCircleCollider2D);
            targetGO.transform.position = bottomPos;
        }

        //================================================================================
        public void GetLeft()
        {
            var left = Circle2DMoveByPivots.GetLeftPosition(myCircleCollider2D);
            targetGO.transform.position = left;
        }

        //================================================================================
        public void GetTopRight()
        {
            // Useful before TestMoveBottomLeft to set up a corner-to-corner goal.
            var topRight = Circle2DMoveByPivots.GetTopRight(myCircleCollider2D);
            targetGO.transform.position = topRight;
        }

        //================================================================================
        public void GetBottomRight()
        {
            var bottomRight = Circle2DMoveByPivots.GetBottomRight(myCircleCollider2D);
            targetGO.transform.position = bottomRight;
        }

        //================================================================================
        public void GetBottomLeft()
        {
            var bottomLeft = Circle2DMoveByPivots.GetBottomLeft(myCircleCollider2D);
            targetGO.transform.position = bottomLeft;
        }

        //================================================================================
        public void GetTopLeft()
        {
            // Getters change only targetGO, never the collider.
            var topLeft = Circle2DMoveByPivots.GetTopLeft(myCircleCollider2D);
            targetGO.transform.position = topLeft;
        }

        //================================================================================
        public void LogRadiusScaled()
        {
            // Only logs; the value is not kept and nothing is moved. Concatenation formats the
            // returned value with its ToString.
            Debug.Log ("radius scaled = " + Circle2DMoveByPivots.GetRadiusScaled (myCircleCollider2D));
        }

        //================================================================================
        public void MoveCenterWithParentTo()
        {
            // Adds topParent. The matching three-argument overload in RendererMoveByPivots2D
            // measures the pivot on its first argument but translates topParent, moving the parent
            // together with its children.
            Circle2DMoveByPivots.MoveCenterTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveLeftWithParentTo()
        {
            // An unset topParent is passed on as null.
            Circle2DMoveByPivots.MoveLeftCenterTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveRightWithParentTo()
        {
            Circle2DMoveByPivots.MoveRightCenterTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopWithParentTo()
        {
            // After GetTopPosition, this call's goal is the collider's own top point.
            Circle2DMoveByPivots.MoveTopCenterTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomWithParentTo()
        {
            Circle2DMoveByPivots.MoveBottomCenterTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopRightWithParentTo()
        {
            // The pivot still comes from myCircleCollider2D; topParent only adds the third
            // argument.
            Circle2DMoveByPivots.MoveTopRightTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopLeftWithParentTo()
        {
            Circle2DMoveByPivots.MoveTopLeftTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomRightWithParentTo()
        {
            // Same call as TestMoveBottomRight with topParent added.
            Circle2DMoveByPivots.MoveBottomRightTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomLeftWithParentTo()
        {
            // Returns void, so whatever value the helper hands back is dropped here.
            Circle2DMoveByPivots.MoveBottomLeftTo(myCircleCollider2D, targetGO.transform.position, topParent);
        }

    }
}
