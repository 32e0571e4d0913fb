/*
 * Holds a ManagersRefs reference and a private string, and has no behaviour of its own.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
	/// Description of RemoteSettingsManagerSnakeIO.
	/// </summary>
	public class RemoteSettingsManagerSnakeIO : MonoBehaviour
    {
        public ManagersRefs managersRefs;

        private string _prename;
    }
}
