using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.localization
{
    /// <summary>
    /// Manages localizaiton for snake.io
    /// </summary>
    public class LocalizationManagerSnakerIO : MonoBehaviour
    {

    }
}
