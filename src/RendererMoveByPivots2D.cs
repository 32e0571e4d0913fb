using UnityEngine;

/// <summary>
/// Extension methods that align a Renderer by a pivot of its world-space Renderer.bounds, an
/// axis-aligned box. Every Move overload computes dif = targetPoint - pivot and passes it to
/// Transform.Translate on the object to move. Translate with no Space argument works in Space.Self,
/// so the pivot lands exactly on targetPoint only while the moved transform has no rotation. dif
/// includes z, so the pivot's depth is also matched to targetPoint.z. Each move reads bounds once
/// before moving, so calling it again with the same target gives a zero offset.
/// </summary>
public static class RendererMoveByPivots2D
{
	//================---------------================---------------================---------
	// Move Pivots
	//================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's center pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveCenterTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// Moves the renderer's own GameObject. Children go along, but a parent does not.
		return MoveCenterTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's center pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveCenterTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
		// get target's center point
        var targetCenter = GetCenter(targetObject);

		// now get difference
        var dif = targetPoint - targetCenter;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

	//================--------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's top pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopCenterTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// Same as the three-argument overload, with the renderer's own object as the root to move.
		return MoveTopCenterTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's top pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopCenterTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
		// get target's top point
        var targetTopPos = GetTopPosition(targetObject);

		// now get difference
        var dif = targetPoint - targetTopPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's top right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopRightTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveTopRightTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's top right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopRightTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's top right point
        var targetTopRight = GetTopRight(targetObject);

		// now get difference
        var dif = targetPoint - targetTopRight;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveRightCenterTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveRightCenterTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveRightCenterTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's  point
        var targetRightPoint = GetRightPosition(targetObject);

		// now get difference
        var dif = targetPoint - targetRightPoint;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's bottom right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveBottomRightTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveBottomRightTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's bottom right pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveBottomRightTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's point
        var targetPos = GetBottomRight(targetObject);

		// now get difference
        var dif = targetPoint - targetPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's bottom pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveBottomCenterTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveBottomCenterTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's bottom pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveBottomCenterTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's point
        var targetPos = GetBottomPosition(targetObject);

		// now get difference
        var dif = targetPoint - targetPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's bottom left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
    public static Vector3 MoveBottomLeftTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated. The returned offset can
		// be applied elsewhere to repeat the move.
		return MoveBottomLeftTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's bottom left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveBottomLeftTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's point
        var targetPos = GetBottomLeft(targetObject);

		// now get difference
        var dif = targetPoint - targetPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveLeftCenterTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveLeftCenterTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveLeftCenterTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's point
        var targetPos = GetLeftPosition(targetObject);

		// now get difference
        var dif = targetPoint - targetPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves the renderer by it's top left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopLeftTo(this Renderer targetObject, Vector3 targetPoint)
	{
		// With no parent given, the renderer's own object is translated.
		return MoveTopLeftTo(targetObject, targetPoint, targetObject.gameObject);
	}

    //================---------------================---------------================---------
    /// <summary>
    /// moves all child objects of the topParent by it's top left pivot to the target(world) point using Renderer.bounds.
    /// </summary>
	public static Vector3 MoveTopLeftTo(this Renderer targetObject, Vector3 targetPoint, GameObject topParent)
	{
        // get target's point
        var targetPos = GetTopLeft(targetObject);

		// now get difference
        var dif = targetPoint - targetPos;

		// move the object
        topParent.transform.Translate(dif);

		// return the difference moved for reference
		return dif;
	}

    //================--------------================---------------================---------
	// Get Pivot Positions
	//================--------------================---------------================---------
    /// <summary>
    /// return the top world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetTopPosition(this Renderer targetObject)
    {
        // Bounds are world-space and axis-aligned, so a rotated sprite reports the corners of its
        // enclosing box, not its own edges.
        var objectBounds = targetObject.bounds;
        var objectExtents = objectBounds.extents;

        // get target's point
        var targetPos = objectBounds.max;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = targetPos;
        // Pulling x back by half the width gives the middle of the top edge. Example: centre
        // (1,2,0) and extents (0.5,1,0) give max (1.5,3,0) and top (1,3,0).
        finalPos.x -= objectExtents.x;

        // z stays at max.z, the front face of the box. For a flat sprite that equals the centre's
        // z.
        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the right world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetRightPosition(this Renderer targetObject)
    {
        // Bounds are world-space, so scale and rotation are already included.
        var objectBounds = targetObject.bounds;
        var objectExtents = objectBounds.extents;

        // get target's point
        var targetPos = objectBounds.max;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = targetPos;
        // Example: max (1.5,3,0) with extents.y 1 gives right (1.5,2,0), the middle of the right
        // edge.
        finalPos.y -= objectExtents.y;

        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the left world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetLeftPosition(this Renderer targetObject)
    {
        // Starts from min, the bottom-left-back corner.
        var objectBounds = targetObject.bounds;
        var objectExtents = objectBounds.extents;

        // get target's point
        var targetPos = objectBounds.min;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = targetPos;
        // Example: min (0.5,1,0) with extents.y 1 gives left (0.5,2,0).
        finalPos.y += objectExtents.y;

        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the bottom world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetBottomPosition(this Renderer targetObject)
    {
        // Starts from min and moves right by half the width.
        var objectBounds = targetObject.bounds;
        var objectExtents = objectBounds.extents;

        // get target's point
        var targetPos = objectBounds.min;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = targetPos;
        // Example: min (0.5,1,0) with extents.x 0.5 gives bottom (1,1,0).
        finalPos.x += objectExtents.x;

        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the center world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetCenter(this Renderer targetObject)
    {
        // Bounds.center is the middle of the box and need not match transform.position.
        var objectBounds = targetObject.bounds;

        // get target's point
        var targetPos = objectBounds.center;

        // Example: min (0.5,1,0) and max (1.5,3,0) give centre (1,2,0).
        return targetPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the top right world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetTopRight(this Renderer targetObject)
    {
        // Top-right is max as it stands, so its z is the box's front face.
        var objectBounds = targetObject.bounds;

        // get target's point
        var targetPos = objectBounds.max;

        // Returned unchanged. The ladder demo uses this as the next anchor.
        return targetPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the top left world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetTopLeft(this Renderer targetObject)
    {
        // cache the bounds
        var objectBounds = targetObject.bounds;
        // The full size is used here, where the edge midpoints use half extents, because this
        // moves from one corner to the opposite one.
        var objectSize = objectBounds.size;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = objectBounds.max;
        // Example: max (1.5,3,0) minus width 1 gives top-left (0.5,3,0).
        finalPos.x -= objectSize.x;

        // return
        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the bottom right world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetBottomRight(this Renderer targetObject)
    {
        // cache the bounds
        var objectBounds = targetObject.bounds;
        // The full height takes max down to the bottom edge.
        var objectSize = objectBounds.size;

        // turn some into vars that get selected later on like right and left or up and down
        var finalPos = objectBounds.max;
        // Example: max (1.5,3,0) minus height 2 gives bottom-right (1.5,1,0).
        finalPos.y -= objectSize.y;

        // return
        return finalPos;
    }

    //================--------------================---------------================---------
    /// <summary>
    /// return the bottom left world position of the Renderer using the Renderer.bounds (ie. max, min, and extents).
    /// </summary>
    public static Vector3 GetBottomLeft(this Renderer targetObject)
    {
        // get target's point
        var targetPos = targetObject.bounds.min;

        // min is the bottom-left corner, with z at the back face of the box.
        return targetPos;
    }

    //================---------------================---------------================---------
	// Scaled Properties
	//================---------------================---------------================---------
    /// <summary>
    /// returns the Renderer.bounds.size (the scaled size of the object)
    /// </summary>
    public static Vector3 GetSizeScaled(this Renderer targetObject)
    {
        // World-space size after scale and rotation. For a rotated object this is the size of the
        // enclosing box. Example: extents (0.5,1,0) give size (1,2,0).
        return targetObject.bounds.size;
    }
}
