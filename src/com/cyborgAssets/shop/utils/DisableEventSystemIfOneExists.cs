using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.com.cyborgAssets.shop.utils
{
    /// <summary>
    /// When the shop scene is loaded on top of a scene that already has an EventSystem, disables
    /// the shop scene's own one (eventSystemToDisable), so only one EventSystem runs.
    /// </summary>
    public class DisableEventSystemIfOneExists : MonoBehaviour
    {
        public EventSystem eventSystemToDisable;

        private void OnEnable()
        {
            var allEventSystems = GameObject.FindObjectsOfType(typeof(EventSystem));
            if (System.Array.Exists(allEventSystems, eventSystem => eventSystem != eventSystemToDisable))
            {
                eventSystemToDisable.enabled = false;
            }
        }
    }
}
