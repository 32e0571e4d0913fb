/*
 * Distinguishes a snake controlled by the local player from one run by AI.
 */
using UnityEngine;
namespace Assets.com.DalteNo.snakeIO.snake
{
    public  enum PlayerType
    {
        LocalPlayer,
        AI,
    }
}
