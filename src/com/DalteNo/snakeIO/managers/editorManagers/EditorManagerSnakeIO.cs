using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.editorManagers
{
    /// <summary>
    /// manages editor specific shortcuts and buttons
    /// </summary>
    public class EditorManagerSnakeIO : MonoBehaviour
    {
    }
}
