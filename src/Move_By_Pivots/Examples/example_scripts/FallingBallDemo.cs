namespace Assets.Move_By_Pivots.Examples.example_scripts 
{
    using UnityEngine;
    
    /// <summary>
    /// Spawns one ball so that its bottom-right pivot sits on the tile's top-left corner, which
    /// leaves the ball just above and left of the tile's edge. ballPrefab must carry a
    /// CircleCollider2D; otherwise GetComponent returns null and the move call receives null. Every
    /// call creates a new instance and none is ever removed.
    /// </summary>
    public class FallingBallDemo : MonoBehaviour
    {
        //=============================================================================
        // DEMO A - Figure Out How To Drop A Set Distance From An Object's Edge
        //=============================================================================

        // box collider we'll drop from
        public BoxCollider2D tile;

        //=============================================================================
        // set circle collider and move-by-pivots to drop from the box collider's corner.
        public GameObject ballPrefab;

        //=============================================================================
        public void CreateBall()
        {
            //-----------------------------------------------------------------------------
            // create the prefab
            var ball = GameObject.Instantiate(ballPrefab);

            //-----------------------------------------------------------------------------
            // cache the Circle Collider
            CircleCollider2D circleCollider = ball.GetComponent<CircleCollider2D>();

            //-----------------------------------------------------------------------------
            // move it
            Circle2DMoveByPivots.MoveBottomRightTo (circleCollider, Box2DMoveByPivots.GetTopLeft (tile));

        }

    }
}
