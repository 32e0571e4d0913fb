using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.com.cyborgAssets.shop.utils
{
    /// <summary>
    /// Meant to remove a second EventSystem when the shop scene loads additively; the lookup's
    /// result is currently not used.
    /// </summary>
    public class DisableEventSystemIfOneExists : MonoBehaviour
    {
        public EventSystem eventSystemToDisable;

        private void OnEnable()
        {
            var allEventSystems = GameObject.FindObjectsOfType(typeof(EventSystem));
        }
    }
}
