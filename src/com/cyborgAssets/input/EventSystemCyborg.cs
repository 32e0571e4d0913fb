/*
 * Reports whether the pointer is over UI, checking the default pointer first and then the first
 * touch by its finger id, but only on the frame that touch begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.com.cyborgAssets.input
{
    public class EventSystemCyborg : MonoBehaviour
    {
        public static bool IsPointerOverGameObject()
        {
            if (EventSystem.current.IsPointerOverGameObject()) { return true; }
            //Check touch (PointerID out of boundaries) -------------------
            else if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began &&
                EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId))
            {
                return true;
            }

            return false;
        }
    }
}
