/*
 * Extension methods that place a SpriteRenderer by one of nine points on its world-space bounds.
 * Each Move method reads the current point through the matching Get method, subtracts it from the
 * target, translates a GameObject by that difference and returns it. The Get methods work out edge
 * midpoints and corners from bounds.min, max, extents and size. Each short Move overload
 * translates the sprite's own GameObject, while the longer one lets a caller move another object,
 * such as a parent, instead.
 */
using UnityEngine;
public static class SpriteRendererMoveByPivots
{
    /// <summary>
    /// Passes the sprite's own GameObject as the object to translate, so the sprite itself is what
    /// moves.
    /// </summary>
    public static Vector3 MoveCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveCenterTo(targetObject, targetPoint, targetObject.gameObject);
    }
    /// <summary>
    /// The center is read before anything moves, so the offset is the full distance from where the
    /// center is now. The sprite only lands on targetPoint if moving topParent carries it along, as
    /// when topParent is the sprite itself or one of its ancestors.
    /// </summary>
    public static Vector3 MoveCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetCenter();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        // The returned offset is the difference measured before the move, so a caller can apply
        // the same shift to other objects.
        return offset;
    }
    public static Vector3 MoveTopCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveTopCenterTo(targetObject, targetPoint, targetObject.gameObject);
    }
    /// <summary>
    /// Follows the same steps as MoveCenterTo, using the top-edge midpoint from GetTopPosition as
    /// the reference point. The remaining Move pairs differ only in which Get method supplies the
    /// reference point.
    /// </summary>
    public static Vector3 MoveTopCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetTopPosition();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveTopRightTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveTopRightTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveTopRightTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetTopRight();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveRightCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveRightCenterTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveRightCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetRightPosition();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveBottomRightTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveBottomRightTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveBottomRightTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetBottomRight();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveBottomCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveBottomCenterTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveBottomCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetBottomPosition();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveBottomLeftTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveBottomLeftTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveBottomLeftTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetBottomLeft();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveLeftCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveLeftCenterTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveLeftCenterTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetLeftPosition();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    public static Vector3 MoveTopLeftTo(this SpriteRenderer targetObject, Vector3 targetPoint)
    {
        return MoveTopLeftTo(targetObject, targetPoint, targetObject.gameObject);
    }
    public static Vector3 MoveTopLeftTo(this SpriteRenderer targetObject, Vector3 targetPoint, GameObject topParent)
    {
        Vector3 from = targetObject.GetTopLeft();
        Vector3 offset = targetPoint - from;
        topParent.transform.Translate(offset);
        return offset;
    }
    /// <summary>
    /// Starts at bounds.max and moves x back by one half-width, so x is centered, y is the top and
    /// z stays at max.z. For center (0,0,0) and extents (2,1,0), max is (2,1,0) and the result is
    /// (0,1,0).
    /// </summary>
    public static Vector3 GetTopPosition(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 extents = bounds.extents;
        Vector3 point = bounds.max; point.x -= extents.x;
        return point;
    }
    /// <summary>
    /// Starts at bounds.max and lowers y by one half-height, so x and z stay at max. With the same
    /// bounds the result is (2,0,0).
    /// </summary>
    public static Vector3 GetRightPosition(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 extents = bounds.extents;
        Vector3 point = bounds.max; point.y -= extents.y;
        return point;
    }
    /// <summary>
    /// Starts at bounds.min and raises y by one half-height, so x and z stay at min. With the same
    /// bounds the result is (-2,0,0).
    /// </summary>
    public static Vector3 GetLeftPosition(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 extents = bounds.extents;
        Vector3 point = bounds.min; point.y += extents.y;
        return point;
    }
    /// <summary>
    /// Starts at bounds.min and moves x forward by one half-width, keeping y and z at min. With the
    /// same bounds the result is (0,-1,0).
    /// </summary>
    public static Vector3 GetBottomPosition(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 extents = bounds.extents;
        Vector3 point = bounds.min; point.x += extents.x;
        return point;
    }
    public static Vector3 GetCenter(this SpriteRenderer targetObject)
    {
        return targetObject.bounds.center;
    }
    /// <summary>
    /// bounds.max is the corner with the largest x, y and z.
    /// </summary>
    public static Vector3 GetTopRight(this SpriteRenderer targetObject)
    {
        return targetObject.bounds.max;
    }
    /// <summary>
    /// Subtracting the full width from max.x gives min.x while y and z stay at max. With the same
    /// bounds the result is (-2,1,0).
    /// </summary>
    public static Vector3 GetTopLeft(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 size = bounds.size;
        Vector3 point = bounds.max; point.x -= size.x;
        return point;
    }
    /// <summary>
    /// Subtracting the full height from max.y gives min.y while x and z stay at max. With the same
    /// bounds the result is (2,-1,0).
    /// </summary>
    public static Vector3 GetBottomRight(this SpriteRenderer targetObject)
    {
        Bounds bounds = targetObject.bounds;
        Vector3 size = bounds.size;
        Vector3 point = bounds.max; point.y -= size.y;
        return point;
    }
    public static Vector3 GetBottomLeft(this SpriteRenderer targetObject)
    {
        return targetObject.bounds.min;
    }
    /// <summary>
    /// Returns the size of the world-space bounds, so the object's scale is already applied.
    /// </summary>
    public static Vector3 GetSizeScaled(this SpriteRenderer targetObject)
    {
        return targetObject.bounds.size;
    }
}
