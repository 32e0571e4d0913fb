/*
 * Moves the object in xGameObject to a pivot of targetCamera when a number key is pressed, using
 * the Camera extension methods and the shared Distance.instance.distance. Keys 1 to 8 go clockwise
 * around the view from the top left, and 9 picks the center. Each public method is one lookup and
 * one assignment, so it can also be called on its own. GetSize only logs the view size and has no
 * key.
 */
using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples;
using UnityEngine;

namespace Assets.Camera_Extend_In_Direction.Examples
{
    public class CameraPivotsTest : MonoBehaviour
    {
        public Camera targetCamera;
        /// <summary>
        /// Only its position is written; rotation and scale stay as they are.
        /// </summary>
        public Transform xGameObject;

        /// <summary>
        /// The checks are independent, so two number keys pressed in the same frame both run and
        /// the later check wins: pressing 1 and 9 together leaves the object at the center.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                GetTopLeft();
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                GetTopCenter();
            }
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                GetTopRight();
            }
            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                GetRightCenter();
            }
            if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                GetBottomRight();
            }
            if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                GetBottomCenter();
            }
            if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                GetBottomLeft();
            }
            if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                GetLeftCenter();
            }
            if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                GetCenter();
            }
        }
        
        public void GetTopCenter()
        {
            // Distance.instance is read at each press, so Distance's Awake must have run before
            // any key is handled, or this line throws.
            xGameObject.transform.position = targetCamera.GetTopPosition(Distance.instance.distance);
        }
        
        public void GetTopRight()
        {
            xGameObject.transform.position = targetCamera.GetTopRight(Distance.instance.distance);
        }
        
        public void GetRightCenter()
        {
            xGameObject.transform.position = targetCamera.GetRightPosition(Distance.instance.distance);
        }
        
        public void GetBottomRight()
        {
            xGameObject.transform.position = targetCamera.GetBottomRight(Distance.instance.distance);
        }
       
        public void GetBottomCenter()
        {
            xGameObject.transform.position = targetCamera.GetBottomPosition(Distance.instance.distance);
        }
        
        public void GetBottomLeft()
        {
            xGameObject.transform.position = targetCamera.GetBottomLeft(Distance.instance.distance);
        }

        public void GetLeftCenter()
        {
            xGameObject.transform.position = targetCamera.GetLeftPosition(Distance.instance.distance);
        }
        
        public void GetTopLeft()
        {
            xGameObject.transform.position = targetCamera.GetTopLeft(Distance.instance.distance);
        }

        public void GetCenter()
        {
            xGameObject.transform.position = targetCamera.GetCenter(Distance.instance.distance);
        }

        public void GetSize()
        {
            // The size is taken at the same distance the pivots use, so it matches the area the
            // pivot keys move across.
            Debug.Log("camera size = " + targetCamera.GetSizeInWorldSpace(Distance.instance.distance));
        }
    }
}
