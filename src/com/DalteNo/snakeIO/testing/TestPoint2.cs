/*
 * Stores the most recently awakened TestPoint2 in a static instance field.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.testing
{
    public class TestPoint2 : MonoBehaviour
    {
        public static TestPoint2 instance;
        public bool isSimpleSingleton = true;

        private void Awake()
        {
            instance = this;
        }
    }
}
