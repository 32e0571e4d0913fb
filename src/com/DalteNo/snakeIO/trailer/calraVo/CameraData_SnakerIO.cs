/*
 * Serializable value type that groups a camera's position, follow offset, local rotation as
 * Euler-style Vector3 and field of view.
 */
using UnityEngine;
namespace Assets.com.DalteNo.snakeIO.trailer.calraVo
{
    [System.Serializable]
    public struct CameraData_SnakerIO
    {
        public Vector3 position;
        public Vector3 cameraFollowCyborgOffset;
        public Vector3 localRotation;
        public float fieldOfView; 
    }
}
