using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeAI
{
    /// <summary>
    /// pub refs variables only
    /// </summary>
    public class SnakeAIRefs : MonoBehaviour
    {

    }
}
