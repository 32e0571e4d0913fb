using System;
using UnityEngine;

namespace Assets.com.cyborgAssets.dataTypes.arrays
{
    /// <summary>
    /// A list of Vector3 kept in an array of fixed length, so adding never allocates. Once the
    /// array is full, each new item overwrites the oldest one.
    /// </summary>
    [Serializable]
    public class FakeListArrayVector3Cyborg
    {
        /// <summary>
        /// Number of slots, fixed by the constructor.
        /// </summary>
        public int length;

        [SerializeField]
        Vector3[] items;
        [SerializeField]
        int nextIndex;

        public FakeListArrayVector3Cyborg(int length)
        {
            if (length < 0)
            {
                length = 0;
            }

            this.length = length;
            items = new Vector3[length];
            nextIndex = 0;
        }

        /// <summary>
        /// Writes the item into the next slot, wrapping to slot 0 after the last one. Does nothing
        /// when the length is 0.
        /// </summary>
        public void AddItem(Vector3 item)
        {
            if (length == 0)
            {
                return;
            }

            items[nextIndex] = item;
            nextIndex = (nextIndex + 1) % length;
        }
    }
}
