/*
 * Tags a head's front collider with its owner's refs, which SnakeHeadModule.Initialize assigns.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadFrontCollider : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;
    }
}
