/*
 * Extension methods that place a BoxCollider2D by one of nine reference points: the center, the
 * four edge midpoints or the four corners. Each Get method builds that point in world space from
 * the transform position plus the collider offset and half the size, both multiplied by
 * lossyScale, without applying any rotation. Each two-argument Move method subtracts the point
 * from the target, hands the difference to Translate on a chosen GameObject, and returns it. The
 * one-argument form passes the collider's own GameObject. The point is read just before the move,
 * so a call needs no prior setup.
 */
using UnityEngine;

public static class Box2DMoveByPivots
{
    #region Center

    /// <summary>
    /// Moves the collider's own GameObject so its center reaches targetPoint. Use the
    /// three-argument form when the collider sits on a child whose parent should carry it.
    /// </summary>
    public static Vector3 MoveCenterTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Moving topParent instead of the collider's object shifts the whole hierarchy below it, so a
    /// child collider travels with its parent and keeps its local placement. The returned vector is
    /// the offset that was applied, which callers can reuse to shift other objects by the same
    /// amount.
    /// </summary>
    public static Vector3 MoveCenterTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentCenter = collider.GetCenter();
        // Example: a center at (3,1,0) and a target of (0,0,0) give a move of (-3,-1,0). If the
        // center already equals the target, the move is zero and Translate leaves the object in
        // place.
        Vector3 moveValue = targetPoint - currentCenter;
        // Translate without a Space argument works in Space.Self, so the world-space difference is
        // applied along topParent's own axes and lands the point exactly on the target only when
        // topParent is unrotated. The collider must be topParent itself or lie beneath it;
        // otherwise moving topParent does not move the point.
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region Top

    public static Vector3 MoveTopCenterTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Same subtract-and-translate pattern as the center move, with the reference point raised by
    /// half the scaled height.
    /// </summary>
    public static Vector3 MoveTopCenterTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopPosition();
        Vector3 moveValue = targetPoint -  currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region TopRight
    public static Vector3 MoveTopRightTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopRightTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// The corner differs from the center by half the scaled width and half the scaled height at
    /// once, so one Translate shifts both axes.
    /// </summary>
    public static Vector3 MoveTopRightTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopRight();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region Right

    public static Vector3 MoveRightCenterTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveRightCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Right edge midpoint: only X differs from the center, by half the scaled width.
    /// </summary>
    public static Vector3 MoveRightCenterTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetRightPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region BottomRight
    public static Vector3 MoveBottomRightTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomRightTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Bottom-right corner: plus half the width in X, minus half the height in Y.
    /// </summary>
    public static Vector3 MoveBottomRightTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomRight();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region Bottom

    public static Vector3 MoveBottomCenterTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Bottom edge midpoint, half the scaled height below the center.
    /// </summary>
    public static Vector3 MoveBottomCenterTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region BottomLeft
    public static Vector3 MoveBottomLeftTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomLeftTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Bottom-left corner: minus half the width in X and minus half the height in Y.
    /// </summary>
    public static Vector3 MoveBottomLeftTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomLeft();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region Left

    public static Vector3 MoveLeftCenterTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveLeftCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Left edge midpoint, half the scaled width to the left of the center.
    /// </summary>
    public static Vector3 MoveLeftCenterTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetLeftPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion

    #region TopLeft
    public static Vector3 MoveTopLeftTo(this BoxCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopLeftTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Top-left corner: minus half the width in X, plus half the height in Y.
    /// </summary>
    public static Vector3 MoveTopLeftTo(this BoxCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopLeft();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }

    #endregion
    #region GetPositions
    /// <summary>
    /// Worked example: position (2,1,0), lossyScale (2,3,1), offset (0.5,0) and size (1,2) give
    /// scaledOffset (1,0,0) and scaledSize (2,6,0). The center is then (3,1,0), and the top-right
    /// corner is (3+1, 1+3, 0) = (4,4,0).
    /// </summary>
    public static Vector3 GetTopRight(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        // lossyScale folds in every ancestor's scale, which turns the local offset and size into
        // world units. Rotation of the collider or its parents is not applied, so the result is
        // the corner of an axis-aligned box.
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        // offset and size are Vector2 values widened to Vector3 with z set to 0, so the returned
        // point keeps the transform's z.
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        // With a negative X or Y scale, scaledSize turns negative and this step moves the point
        // the other way, so top and right follow the flipped local axes rather than world up and
        // right.
        point.y += scaledSize.y * 0.5f;
        point.x += scaledSize.x * 0.5f;
        return point;
    }

    public static Vector3 GetTopLeft(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.y += scaledSize.y * 0.5f;
        point.x -= scaledSize.x * 0.5f;
        return point;
    }

    public static Vector3 GetBottomRight(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.y -= scaledSize.y * 0.5f;
        point.x += scaledSize.x * 0.5f;
        return point;
    }

    public static Vector3 GetBottomLeft(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.y -= scaledSize.y * 0.5f;
        point.x -= scaledSize.x * 0.5f;
        return point;
    }

    /// <summary>
    /// Edge midpoints change only one coordinate of the center; the other stays at the offset
    /// center.
    /// </summary>
    public static Vector3 GetTopPosition(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.y += scaledSize.y * 0.5f;
        return point;
    }

    public static Vector3 GetRightPosition(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.x += scaledSize.x * 0.5f;

        return point;
    }

    public static Vector3 GetBottomPosition(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.y -= scaledSize.y * 0.5f;
        return point;
    }

    public static Vector3 GetLeftPosition(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 colSize = collider.size;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 scaledSize = Vector3.Scale(colSize, colTransformLossyScale);

        Vector3 point = colTransformPosition + scaledOffset;
        point.x -= scaledSize.x * 0.5f;
        return point;
    }

    /// <summary>
    /// Size plays no part in the center, which is the transform position plus the offset scaled by
    /// lossyScale; MoveCenterTo reads its point from here.
    /// </summary>
    public static Vector3 GetCenter(this BoxCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;

        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 point = colTransformPosition + scaledOffset;
        return point;
    }

    #endregion
    #region GetValues
    /// <summary>
    /// Returns the box's width and height in world units, computed as size times lossyScale. z is
    /// always 0, and a negative scale axis yields a negative component. Example: size (1,2) with
    /// lossyScale (2,3,1) gives (2,6,0).
    /// </summary>
    public static Vector3 GetSizeScaled(this BoxCollider2D collider)
    {
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colSize = collider.size;

        return Vector3.Scale(colSize, colTransformLossyScale);
    }
    #endregion
}
