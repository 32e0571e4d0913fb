/*
 * Stores the most recently awakened TestPoint3 in a static instance field.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.testing
{
    public class TestPoint3 : MonoBehaviour
    {
        public static TestPoint3 instance;
        public bool isSimpleSingleton = true;

        private void Awake()
        {
            instance = this;
        }
    }
}
