namespace Assets.Move_By_Pivots.Examples.example_scripts 
{
    using UnityEngine;
    
    /// <summary>
    /// Shows moving a parent by a child's pivot. The back wheel's bottom-left is placed on the
    /// tile's top-left, and carTopParent takes the offset, so the body and other wheels come along.
    /// carBackWheel must be inside carTopParent's hierarchy, or only the parent moves and the wheel
    /// stays put.
    /// </summary>
    public class TeleportCarDemo : MonoBehaviour
    {

        //=============================================================================
        // DEMO C - Set The Car's Back Wheel and it will Move up the Car Parent to match
        //=============================================================================

        // the parent to move
        public GameObject carTopParent;

        // the back wheel to move
        public SpriteRenderer carBackWheel;

        //-----------------------------------------------------------------------------
        // place the target
        public BoxCollider2D targetTile;

        //=============================================================================
        // move the back wheel's bottom left corner to the target tile
        // and then move the parent up so all child's move with it
        public void PerformTeleport()
        {
            // A single translate of the parent keeps every child's offset, so the car's shape is
            // preserved while the wheel lands on the corner.
            SpriteRendererMoveByPivots.MoveBottomLeftTo (carBackWheel, Box2DMoveByPivots.GetTopLeft (targetTile), carTopParent);
        }
        
    }
}
