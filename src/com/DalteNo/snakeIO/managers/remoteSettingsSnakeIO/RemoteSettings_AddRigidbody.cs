/*
 * In Awake, reads the boolean "AddRigidbody" from Unity Remote Settings and stores it in the
 * static SnakeBodyPart.addRigidbodyStatic, which every body part shares, then logs it.
 */
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.remoteSettingsSnakeIO
{
    /// <summary>
	/// Description of RemoteSettings_AddRigidbody.
	/// </summary>
	public class RemoteSettings_AddRigidbody : MonoBehaviour
    {
        /// <summary>
        /// Returned by RemoteSettings.GetBool when the key is not in the fetched settings.
        /// </summary>
        const bool defaultAddRigidbody = true;

        void Awake()
        {
            var addRigidbody = RemoteSettings.GetBool("AddRigidbody", defaultAddRigidbody);

            SnakeBodyPart.addRigidbodyStatic = addRigidbody;

            Debug.LogFormat("AddRigidbody remote settings = {0} -----------------------", addRigidbody);
        }
    }
}
