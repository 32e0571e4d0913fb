/*
 * Tags a head's back collider with its owner's refs, which SnakeHeadModule.Initialize assigns.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadBackCollider : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;
    }
}
