/*
 * Two enums choose how the snake moves: all body parts lerp, or only the head moves; lerping uses
 * the transform, rigidbody position or rigidbody MovePosition.
 */
using UnityEngine;
namespace Assets.com.DalteNo.snakeIO.snake
{
    public enum SnakeMovementEnum
    {
        lerpBodyParts,
        onlyHeadMoves,
    }
    public enum LerpBodyPartsMethod {  
        transform,
        rigidbodyPosition, 
        rigidbodyMovePosition
    };
}
