/*
 * Stores the most recently awakened TestPoint1 in a static instance field.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.testing
{
    public class TestPoint1 : MonoBehaviour
    {
        public static TestPoint1 instance;
        public bool isSimpleSingleton = true;

        private void Awake()
        {
            instance = this;
        }
    }
}
