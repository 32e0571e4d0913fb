using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples;
using UnityEngine;

namespace Assets.Cyborg_Assets.Camera_Edges.Examples.scripts
{
    public class StayAtBottomCenter : MonoBehaviour
    {
        private void Update()
        {
            //Just put this object at the bottom center of the screen
            transform.position = Camera.main.GetBottomPosition(Distance.instance.distance);
        }
    }
}
