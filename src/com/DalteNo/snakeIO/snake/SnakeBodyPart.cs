/*
 * Marks one segment of a snake, caches its collider, and gives non-head segments a kinematic,
 * gravity-free Rigidbody when the shared static flag asks for it.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeBodyPart : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;
		public int indexInArray;
        public MeshRenderer bodyMeshRenderer;
        public Collider colliderMine;

        [Header("Is head ?")]
        public bool isHead;


        public bool autoRefs = true;
        [Header("Rigidbody - added or not added by RemoteSettings_AddRigidbody.cs")]
        public Rigidbody rigidbodyMine;

		/// <summary>
		/// Shared by every body part and read in Awake, so it must be set before segments are
		/// created; parts that are already awake are not changed.
		/// </summary>
		public static bool addRigidbodyStatic = false;


        void Awake()
        {
            if (autoRefs)
            {
                colliderMine = GetComponent<Collider>();
            }

            if (isHead == false)
            {
                if (addRigidbodyStatic)
                {
                    TryAddRigidbody_NotHead();
                }
            }
            else
            {
                //collider already added in prefab
                rigidbodyMine = GetComponent<Rigidbody>();
            }
        }

        #region rigidbody
        [EditorButton]
        void TryAddRigidbody_NotHead()
        {
            // The checks run in this order so a part never ends up with two Rigidbodies: heads are
            // skipped, then a cached or existing component is reused before a new one is added.
            if (isHead)
            {
                return;
            }

            if(rigidbodyMine != null)
            {
                return;
            }

            rigidbodyMine = GetComponent<Rigidbody>();
            if (rigidbodyMine != null)
            {
                return;
            }

            rigidbodyMine = gameObject.AddComponent<Rigidbody>();
            rigidbodyMine.useGravity = false;
            rigidbodyMine.isKinematic = true;
        }

        #endregion

    }

}
