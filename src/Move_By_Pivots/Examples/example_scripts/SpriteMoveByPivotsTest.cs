/*
 * Drives the static helpers of SpriteRendererMoveByPivots against one sprite through parameterless
 * public methods, with targetGO shared as a marker in both directions. The move methods read
 * targetGO's world position and pass it, with mySpriteRenderer, to the matching helper. The
 * ...WithParentTo variants also pass topParent. The get methods work the other way and write the
 * point the helper returns into targetGO's position. Both groups share targetGO, so calling a get
 * method changes the goal of every later move call, and the order of calls decides where a move
 * ends up.
 */
namespace Assets.Move_By_Pivots.Examples.example_scripts 
{
    using UnityEngine;
    
    /// <summary>
    /// Every method reads the inspector fields at call time and keeps no other state, so those
    /// fields must be assigned before any method runs; an unset targetGO makes the
    /// targetGO.transform access throw.
    /// </summary>
    public class SpriteMoveByPivotsTest : MonoBehaviour
    {
        //================================================================================
        // THIS IS SET UP AS JUST OBJECTS WITH SPRITE RENDERERS, BUT
        // IT WORKS ALSO WITH CIRCLE OBJECTS, TEXTURE CIRCLES, SPRITES,
        // TEXTURE 2D'S, ANYTHING THAT HAS COMPONENT COLLIDER, or
        // X & Y PIVOTE POINTS OF ANY KIND!
        //================================================================================

        //================================================================================
        // instance
        //================================================================================
        public SpriteRenderer mySpriteRenderer;
        /// <summary>
        /// Used as both input and output: move methods take its position as the goal point, and get
        /// methods overwrite that position with the queried point.
        /// </summary>
        public GameObject targetGO;
        /// <summary>
        /// Only the ...WithParentTo methods use this, as the third argument of each helper; the
        /// plain Test methods call the two-argument overloads and never read it.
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
            // transform.position is a Vector3 struct, so the helper receives a copy taken now;
            // moving targetGO afterwards does not change this call.
            SpriteRendererMoveByPivots.MoveCenterTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveRightTo()
        {
            // The method name ends in RightTo, but the helper called is MoveRightCenterTo; match
            // by the helper name when wiring this to GetRightPos.
            SpriteRendererMoveByPivots.MoveRightCenterTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveLeft()
        {
            // Same pattern as the other single-object moves: goal read from targetGO, sprite
            // passed alone, no parent given.
            SpriteRendererMoveByPivots.MoveLeftCenterTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTop()
        {
            // Calling GetTopPosition first leaves targetGO on the point this call is then given,
            // so the call is handed the sprite's own current point.
            SpriteRendererMoveByPivots.MoveTopCenterTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottom()
        {
            SpriteRendererMoveByPivots.MoveBottomCenterTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTopRight()
        {
            // Example of call order: run GetBottomLeft, then this; targetGO then holds the
            // bottom-left point, so the helper is asked to put the top-right pivot where the
            // bottom-left one was.
            SpriteRendererMoveByPivots.MoveTopRightTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveTopLeft()
        {
            SpriteRendererMoveByPivots.MoveTopLeftTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottomRight()
        {
            SpriteRendererMoveByPivots.MoveBottomRightTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        public void TestMoveBottomLeft()
        {
            // Paired with GetTopRight, this asks the helper to place the bottom-left pivot on the
            // point GetTopRight just returned.
            SpriteRendererMoveByPivots.MoveBottomLeftTo(mySpriteRenderer, targetGO.transform.position);
        }

        //================================================================================
        // Get Positions
        //================================================================================
        public void GetCenter()
        {
            // The returned point is written straight into targetGO, which makes targetGO a visible
            // marker and also the goal of the next move call.
            var centerPos = SpriteRendererMoveByPivots.GetCenter(mySpriteRenderer);
            targetGO.transform.position = centerPos;
        }

        //================================================================================
        public void GetTopPosition()
        {
            // Overwrites any goal set before, so a move call made after this one uses the top
            // point, not the earlier target.
            var topPos = SpriteRendererMoveByPivots.GetTopPosition(mySpriteRenderer);
            targetGO.transform.position = topPos;
        }

        //================================================================================
        public void GetRightPos()
        {
            // Name is GetRightPos, helper is GetRightPosition; the result lands in targetGO like
            // every other getter here.
            var rightPos = SpriteRendererMoveByPivots.GetRightPosition(mySpriteRenderer);
            targetGO.transform.position = rightPos;
        }

        //================================================================================
        public void GetBottomPos()
        {
            // targetGO's own z is replaced too, since the whole returned Vector3 is assigned.
            var bottomPos = SpriteRendererMoveByPivots.GetBottomPosition(mySpriteRenderer);
            targetGO.transform.position = bottomPos;
        }

        //================================================================================
        public void GetLeft()
        {
            var left = SpriteRendererMoveByPivots.GetLeftPosition(mySpriteRenderer);
            targetGO.transform.position = left;
        }

        //================================================================================
        public void GetTopRight()
        {
            // Used before a bottom-left move, this sets up a corner-to-corner goal: the next move
            // is given this top-right point.
            var topRight = SpriteRendererMoveByPivots.GetTopRight(mySpriteRenderer);
            targetGO.transform.position = topRight;
        }

        //================================================================================
        public void GetBottomRight()
        {
            var bottomRight = SpriteRendererMoveByPivots.GetBottomRight(mySpriteRenderer);
            targetGO.transform.position = bottomRight;
        }

        //================================================================================
        public void GetBottomLeft()
        {
            var bottomLeft = SpriteRendererMoveByPivots.GetBottomLeft(mySpriteRenderer);
            targetGO.transform.position = bottomLeft;
        }

        //================================================================================
        public void GetTopLeft()
        {
            // Last of the getters; none of them change the sprite itself, only targetGO.
            var topLeft = SpriteRendererMoveByPivots.GetTopLeft(mySpriteRenderer);
            targetGO.transform.position = topLeft;
        }

        //================================================================================
        public void LogSizeScaled()
        {
            // Only logs; the value is not stored and nothing moves. String concatenation formats
            // the returned value through its ToString.
            Debug.Log ("size scaled = " + SpriteRendererMoveByPivots.GetSizeScaled (mySpriteRenderer));
        }

        //================================================================================
        public void MoveCenterWithParentTo()
        {
            // Also passes topParent. In RendererMoveByPivots2D, the Renderer overload with the
            // same three arguments measures the pivot on the renderer but translates topParent by
            // the gap, so the whole parent and its children move.
            SpriteRendererMoveByPivots.MoveCenterTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveLeftWithParentTo()
        {
            // If topParent is unset, null is what gets passed to the helper.
            SpriteRendererMoveByPivots.MoveLeftCenterTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveRightWithParentTo()
        {
            SpriteRendererMoveByPivots.MoveRightCenterTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopWithParentTo()
        {
            // Shares targetGO with the getters, so calling GetTopPosition first hands this call
            // the sprite's own top point as its goal.
            SpriteRendererMoveByPivots.MoveTopCenterTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomWithParentTo()
        {
            SpriteRendererMoveByPivots.MoveBottomCenterTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopRightWithParentTo()
        {
            // The pivot is still taken from mySpriteRenderer; topParent only adds a third argument
            // to the call.
            SpriteRendererMoveByPivots.MoveTopRightTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveTopLeftWithParentTo()
        {
            SpriteRendererMoveByPivots.MoveTopLeftTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomRightWithParentTo()
        {
            // Same call as TestMoveBottomRight, with topParent added as the third argument.
            SpriteRendererMoveByPivots.MoveBottomRightTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }

        //================================================================================
        public void MoveBottomLeftWithParentTo()
        {
            // Last parent variant; like the others it returns nothing, so whatever value the
            // helper hands back is dropped here.
            SpriteRendererMoveByPivots.MoveBottomLeftTo(mySpriteRenderer, targetGO.transform.position, topParent);
        }
    }
}
