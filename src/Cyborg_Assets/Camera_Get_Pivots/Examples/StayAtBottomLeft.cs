using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples;
using UnityEngine;

namespace Assets.Cyborg_Assets.Camera_Get_Pivots.Examples
{
    public class StayAtBottomLeft : MonoBehaviour
    {
        private void Update()
        {
            //Just put this object at the bottom left of the screen
            // The distance is read each frame, so editing it moves the object at once.
            transform.position = Camera.main.GetBottomLeft(Distance.instance.distance);
        }
    }
}
