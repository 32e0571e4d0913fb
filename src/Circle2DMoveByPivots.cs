/*
 * Extension methods that place a CircleCollider2D by its center, its four axis points, or four
 * diagonal points on the circle. Each Get method finds the world center as the transform position
 * plus the collider offset times lossyScale, then steps out by the radius, which is scaled by
 * lossyScale.x alone. Each two-argument Move method subtracts that point from the target, passes
 * the difference to Translate on the given GameObject, and returns it; the one-argument form uses
 * the collider's own GameObject. The diagonal points sit on the circle at 45 degrees, not at the
 * corners of its bounding square.
 */
using UnityEngine;

public static class Circle2DMoveByPivots
{
    #region Center
    /// <summary>
    /// Moves the collider's own GameObject so its center reaches targetPoint.
    /// </summary>
    public static Vector3 MoveCenterTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// The difference is applied with Translate's default Space.Self on topParent, which must be
    /// the collider's object or an ancestor of it. The returned offset can be reused to move other
    /// objects by the same amount. Example: a center at (1,2,0) and a target of (4,2,0) give
    /// (3,0,0).
    /// </summary>
    public static Vector3 MoveCenterTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentCenter = collider.GetCenter();
        Vector3 moveValue = targetPoint - currentCenter;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion

    #region Right
    public static Vector3 MoveRightCenterTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveRightCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// The right point is one scaled radius along +X from the center, so the object ends with its
    /// rightmost circle point on the target.
    /// </summary>
    public static Vector3 MoveRightCenterTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetRightPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region Left
    public static Vector3 MoveLeftCenterTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveLeftCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Left point: one scaled radius along -X from the center.
    /// </summary>
    public static Vector3 MoveLeftCenterTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetLeftPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region Top
    public static Vector3 MoveTopCenterTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopCenterTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Top point: one scaled radius along +Y, still using the X scale for the radius.
    /// </summary>
    public static Vector3 MoveTopCenterTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region Bottom
    public static Vector3 MoveBottomCenterTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomCenterTo(collider, targetPoint, collider.gameObject);
    }

    public static Vector3 MoveBottomCenterTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomPosition();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region TopRight
    public static Vector3 MoveTopRightTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopRightTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// The top-right point lies on the circle at 45 degrees, about 0.707 of the radius along each
    /// axis, so this moves the object less than a bounding-box corner would.
    /// </summary>
    public static Vector3 MoveTopRightTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopRight();
        Vector3 moveValue =  targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region TopLeft
    public static Vector3 MoveTopLeftTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveTopLeftTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Top-left diagonal point, up and to the left at 45 degrees on the circle.
    /// </summary>
    public static Vector3 MoveTopLeftTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetTopLeft();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region BottomRight
    public static Vector3 MoveBottomRightTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomRightTo(collider, targetPoint, collider.gameObject);
    }

    public static Vector3 MoveBottomRightTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomRight();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion
    #region BottomLeft
    public static Vector3 MoveBottomLeftTo(this CircleCollider2D collider, Vector3 targetPoint)
    {
        return MoveBottomLeftTo(collider, targetPoint, collider.gameObject);
    }

    /// <summary>
    /// Bottom-left diagonal point, down and to the left at 45 degrees on the circle.
    /// </summary>
    public static Vector3 MoveBottomLeftTo(this CircleCollider2D collider, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 currentPoint = collider.GetBottomLeft();
        Vector3 moveValue = targetPoint - currentPoint;
        topParent.transform.Translate(moveValue);
        return moveValue;
    }
    #endregion

    #region GetPositions
    /// <summary>
    /// Same center rule as the box version: the position plus the offset scaled per axis by
    /// lossyScale. The radius plays no part.
    /// </summary>
    public static Vector3 GetCenter(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        Vector3 point = colTransformPosition + scaledOffset;
        return point;
    }

    public static Vector3 GetTopPosition(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        // Only the X component of lossyScale scales the radius, so a Y scale that differs from X
        // does not change the vertical reach. Example: radius 2 with lossyScale (1.5,3,1) gives 3
        // in every direction, not 6 upward. A negative X scale makes the radius negative and moves
        // each point to the opposite side.
        float scaledRadius = colRadius * colTransformLossyScale.x;
        Vector3 point = colTransformPosition + scaledOffset;
        point.y += scaledRadius;
        return point;
    }

    public static Vector3 GetRightPosition(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        Vector3 point = colTransformPosition + scaledOffset;
        point.x += scaledRadius;
        return point;
    }

    public static Vector3 GetBottomPosition(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        Vector3 point = colTransformPosition + scaledOffset;
        point.y -= scaledRadius;
        return point;
    }

    public static Vector3 GetLeftPosition(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        Vector3 point = colTransformPosition + scaledOffset;
        point.x -= scaledRadius;
        return point;
    }

    public  static Vector3 GetTopRight(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        // Vector2.one normalized is about (0.7071,0.7071), a unit vector at 45 degrees, and
        // scaling it by the radius keeps the point on the circle. Example: a scaled radius of 3
        // gives about (2.121,2.121) from the center.
        Vector2 diagonal = Vector2.one;
        diagonal = diagonal.normalized;
        diagonal *= scaledRadius;
        Vector3 point = colTransformPosition + scaledOffset;
        // The cast to Vector3 adds a zero z, so the point keeps the center's z.
        point += (Vector3)diagonal;
        return point;
    }

    public static Vector3 GetBottomRight(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        // (1,-1) normalized points down and right at 45 degrees.
        Vector2 diagonal = new Vector2(1f,-1f);
        diagonal = diagonal.normalized;
        diagonal *= scaledRadius;
        Vector3 point = colTransformPosition + scaledOffset;
        point += (Vector3)diagonal;
        return point;
    }

    public static Vector3 GetBottomLeft(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        // With both components negative, the point lies down and to the left.
        Vector2 diagonal = new Vector2(-1f,-1f);
        diagonal = diagonal.normalized;
        diagonal *= scaledRadius;
        Vector3 point = colTransformPosition + scaledOffset;
        point += (Vector3)diagonal;
        return point;
    }

    public static Vector3 GetTopLeft(this CircleCollider2D collider)
    {
        Vector3 colTransformPosition = collider.transform.position;
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        Vector3 colOffset = collider.offset;
        float colRadius = collider.radius;
        Vector3 scaledOffset = Vector3.Scale(colOffset, colTransformLossyScale);
        float scaledRadius = colRadius * colTransformLossyScale.x;
        // (-1,1) normalized points up and left.
        Vector2 diagonal = new Vector2(-1f,1f);
        diagonal = diagonal.normalized;
        diagonal *= scaledRadius;
        Vector3 point = colTransformPosition + scaledOffset;
        point += (Vector3)diagonal;
        return point;
    }
    #endregion
    #region GetValues
    /// <summary>
    /// World radius, using the same X-only scaling as the Get methods above.
    /// </summary>
    public static float GetRadiusScaled(this CircleCollider2D collider)
    {
        Vector3 colTransformLossyScale = collider.transform.lossyScale;
        float colRadius = collider.radius;
        return colRadius * colTransformLossyScale.x;
    }

    /// <summary>
    /// Puts the diameter on both X and Y with z 0. Example: radius 0.5 with lossyScale.x 4 gives
    /// (4,4,0).
    /// </summary>
    public static Vector3 GetSizeScaled(this CircleCollider2D collider)
    {
        float diameter = collider.GetRadiusScaled()*2f;
        return new Vector3(diameter,diameter,0f);
    }
    #endregion
}
