/*
 * Editor test that moves endPoint distance units along startPoint's forward axis, then checks for
 * colliders in layerMask within a capsule of the given radius between the two points, storing and
 * logging the result.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class CastTestToDelete : MonoBehaviour
    {
        public Transform startPoint;
        public Transform endPoint;
        public float distance;
        public float radius;
        public LayerMask layerMask;
        public bool isHit;
        [EditorButton]
        public void CheckCapsule()
        {
            endPoint.position = startPoint.position + startPoint.forward * distance;
            isHit = Physics.CheckCapsule(startPoint.position, endPoint.position, radius, layerMask);
            Debug.LogFormat("Is hit = {0}", isHit);

        }    
    }

}
