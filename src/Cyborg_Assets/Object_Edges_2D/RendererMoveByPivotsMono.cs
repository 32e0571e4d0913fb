namespace Assets.Cyborg_Assets.Object_Edges_2D
{
    using UnityEngine;


    /// <summary>
    /// Inspector tool that snaps rendererMine's bottom-left pivot to targetRenderer's bottom-right,
    /// which places it flush against the target's right side along their bottom edges. It moves
    /// optionalParentToMove when set, otherwise rendererMine's own object. rendererMine and
    /// targetRenderer must be set before pressing a button.
    /// </summary>
    public class RendererMoveByPivotsMono : MonoBehaviour
    {
        /// <summary>
        /// Filled from this object's Renderer by OnValidate when left empty and autoFill is on.
        /// </summary>
        public Renderer rendererMine;

        //-----------------------------------------------------------------------------
        // oprional that we'll move
        public Transform optionalParentToMove;

        //-----------------------------------------------------------------------------
        // target
        public Renderer targetRenderer;

        //-----------------------------------------------------------------------------
        // other
        public bool autoFillOnValidate = true;

        //=============================================================================
        // now let's move
        [EditorButton]
        private void MoveBottomLeftToTargetBottomRight()
        {
            //-----------------------------------------------------------------------------
            // check if we have parent roots
            var rootToMove = optionalParentToMove != null ? optionalParentToMove.gameObject : null;
            // Falls back to the renderer's own object when no parent is set. A parent left null at
            // the scene root ends up here too.
            if (optionalParentToMove == null)
            {
                // Moving this object carries its children, but not the parent.
                rootToMove = rendererMine.gameObject;
            }

            //-----------------------------------------------------------------------------
            // move me by bottom left
            RendererMoveByPivots2D.MoveBottomLeftTo(rendererMine, targetRenderer.GetBottomRight(), rootToMove);

        }//...end of MoveBottomLeftToTargetBottomRight

        //=============================================================================
        [EditorButton]
        private void MoveInspectorView()
        {
        }//...end of MoveInspectorView

        //=============================================================================
        [EditorButton]
        private void XOnlyMoveBottomLeftToTargetBottomRight()
        {
            //-----------------------------------------------------------------------------
            // check if we have parent roots
            var rootToMove = optionalParentToMove != null ? optionalParentToMove.gameObject : null;
            // Same fallback as the full move. The translation is applied first, and then y and z
            // are restored.
            if (optionalParentToMove == null)
            {
                // Without a parent, the renderer's own object is both moved and restored.
                rootToMove = rendererMine.gameObject;
            }

            //-----------------------------------------------------------------------------
            // log old
            var oldPos = rootToMove.transform.position;

            //-----------------------------------------------------------------------------
            // move me by bottom left
            RendererMoveByPivots2D.MoveBottomLeftTo (rendererMine, targetRenderer.GetBottomRight(), rootToMove);

            //-----------------------------------------------------------------------------
            // reset the y and z position
            var newPos = rootToMove.transform.position;
            // Restoring y and z from before the move keeps only the horizontal shift, so the
            // bottom edges are not lined up.
            newPos.y = oldPos.y;
            // z is restored as well, because the move also shifts depth toward the target's pivot.
            newPos.z = oldPos.z;
            // Written back as a world position, so this undoes the y and z part of the Translate
            // whatever the rotation.
            rootToMove.transform.position = newPos;

        }//...end of XOnlyMoveBottomLeftToTargetBottomRight

        //=============================================================================
        //=============================================================================
        private void OnValidate()
        {
            //-----------------------------------------------------------------------------
            // check if we should auto fill fields
            if (!autoFillOnValidate)
            {
                // With autoFill off, null fields stay null, and the buttons then fall back or fail
                // on rendererMine.
                return;
            }

            //-----------------------------------------------------------------------------
            // if we haven't filled in the renderer, cache the component
            if (rendererMine == null)
            {
                // Only fills a null field, so a renderer assigned by hand is kept.
                rendererMine = GetComponent<Renderer>();
            }

            // set optional parent
            if (optionalParentToMove == null)
            {
                // Defaults to the direct parent, so the buttons move the parent and its siblings
                // too. At the scene root, transform.parent is null, and the buttons then move the
                // renderer's own object.
                optionalParentToMove = transform.parent;
            }

        }//...end of OnValidate

    }//...end of RendererMoveByPivotsMono class

}//...end of namespace
