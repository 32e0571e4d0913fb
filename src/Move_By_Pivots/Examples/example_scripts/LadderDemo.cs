namespace Assets.Move_By_Pivots.Examples.example_scripts 
{
    using UnityEngine;
    
    /// <summary>
    /// Builds a diagonal staircase of 10 copies of ladderStepPrefab, starting at groundRef's
    /// top-right corner. Each new step's bottom-left pivot is placed on the anchor, and then that
    /// step's own top-right becomes the next anchor. Order matters: the anchor must be read after
    /// the move, or every step stacks on the same point. Example: a 1 by 1 step placed at ground
    /// top-right (2,1) spans (2,1) to (3,2), so the next step starts at (3,2). Each variant needs
    /// the prefab to carry the component it fetches: BoxCollider2D, CircleCollider2D or
    /// SpriteRenderer. A missing component gives null to the move call. All three variants start
    /// from the box collider of the ground, whichever shape the steps are. Each call adds another
    /// 10 instances and keeps the earlier ones.
    /// </summary>
    public class LadderDemo : MonoBehaviour
    {
        //=============================================================================
        // DEMO B - Figure Out How To Create Duplicate Objects That Line Up
        //=============================================================================

        // object we'll set to an edge
        public GameObject ladderStepPrefab;

        // the box we'll start from
        public BoxCollider2D groundRef;

        //=============================================================================
        // move the ladder step to align with the ground object.
        //
        // AN OBJECT'S EDGE ALWAYS HAS A CORNER. It's either an X or Y pivot.
        // you can line up the pivot of another object to do lining up.
        //=============================================================================
        public void BuildLadderBox()
        {
            //-----------------------------------------------------------------------------
            // first box connects to ground
            
                // where we'll build from
                BoxCollider2D lastBox;

                //started at the top right of the ground object
                var groundTopRight = Box2DMoveByPivots.GetTopRight(groundRef);

                //-----------------------------------------------------------------------------
                // setup our new step we'll move into place
                for (int i = 0; i < 10; i++)
                {
                    // create the prefab
                    var newStep = GameObject.Instantiate(ladderStepPrefab);

                    //-----------------------------------------------------------------------------
                    // cache the Box Collider
                    lastBox = newStep.GetComponent<BoxCollider2D>();

                    // move the bottom left corner to connect with the current ref corner
                    Box2DMoveByPivots.MoveBottomLeftTo(lastBox, groundTopRight);

                    // set the ground top right to our current box
                    groundTopRight = Box2DMoveByPivots.GetTopRight(lastBox);
                }

        }//...end of BuildLadderBox

        // other options for lining things up, and recreating
        public void BuildLadderCircle()
        {
            //-----------------------------------------------------------------------------
            // first circle connects to ground
            
                // where we'll build from
                CircleCollider2D lastCircle;

                //started at the top right of the ground object
                var groundTopRight = Box2DMoveByPivots.GetTopRight(groundRef);

                //-----------------------------------------------------------------------------
                // setup our new step we'll move into place
                for (int i = 0; i < 10; i++)
                {
                    // create the prefab
                    var newStep = GameObject.Instantiate(ladderStepPrefab);

                    //-----------------------------------------------------------------------------
                    // cache the Circle Collider
                    lastCircle = newStep.GetComponent<CircleCollider2D>();

                    // move the bottom left corner to connect with the current ref corner
                    Circle2DMoveByPivots.MoveBottomLeftTo(lastCircle, groundTopRight);

                    // set the ground top right to our current circle
                    groundTopRight = Circle2DMoveByPivots.GetTopRight(lastCircle);
                }

        }//...end of BuildLadderCircle

        // other options for lining things up, and recreating
        public void BuildLadderSprite()
        {
            //-----------------------------------------------------------------------------
            // first sprite connects to ground
            
                // where we'll build from
                SpriteRenderer lastSprite;

                //started at the top right of the ground object
                var groundTopRight = Box2DMoveByPivots.GetTopRight(groundRef);

                //-----------------------------------------------------------------------------
                // setup our new step we'll move into place
                for (int i = 0; i < 10; i++)
                {
                    // create the prefab
                    var newStep = GameObject.Instantiate(ladderStepPrefab);

                    //-----------------------------------------------------------------------------
                    // cache the Sprite Renderer
                    lastSprite = newStep.GetComponent<SpriteRenderer>();

                    // move the bottom left corner to connect with the current ref corner
                    SpriteRendererMoveByPivots.MoveBottomLeftTo(lastSprite, groundTopRight);

                    // set the ground top right to our current sprite
                    groundTopRight = SpriteRendererMoveByPivots.GetTopRight(lastSprite);
                }

        }//...end of BuildLadderSprite
        
    }
}
