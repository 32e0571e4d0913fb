using System;
using System.Collections.Generic;
using BayatGames.SaveGameFree;

namespace Assets.com.cyborgAssets.dataTypes.arrays
{
    /// <summary>
    /// A list of strings walked through one item at a time, wrapping at the end. The position is
    /// saved under uniqueSaveID, so the next run goes on from the item shown last.
    /// </summary>
    [Serializable]
    public class SavedListString
    {
        public string uniqueSaveID = "SavedListString";
        public List<string> list = new List<string>();

        /// <summary>
        /// -1 until the first GetNextItem, so the first item is not skipped.
        /// </summary>
        [NonSerialized]
        int _index = -1;
        [NonSerialized]
        bool _isDataLoaded;

        /// <summary>
        /// The item GetNextItem returned last (the first item before any), or an empty string for
        /// an empty list.
        /// </summary>
        public string GetCurrentItem()
        {
            LoadDataOnce();
            if (list.Count == 0)
            {
                return string.Empty;
            }
            return list[Wrap(Math.Max(_index, 0))];
        }

        /// <summary>
        /// Moves on to the next item, after the last comes the first, saves the position and
        /// returns the item.
        /// </summary>
        public string GetNextItem()
        {
            LoadDataOnce();
            if (list.Count == 0)
            {
                return string.Empty;
            }
            _index = Wrap(_index + 1);
            SaveGame.Save<int>(uniqueSaveID, _index);
            return list[_index];
        }

        void LoadDataOnce()
        {
            if (_isDataLoaded)
            {
                return;
            }
            _isDataLoaded = true;
            _index = SaveGame.Load<int>(uniqueSaveID, -1);
        }

        /// <summary>
        /// Brings an index inside the list, also when the list got shorter since it was saved.
        /// </summary>
        int Wrap(int index)
        {
            return ((index % list.Count) + list.Count) % list.Count;
        }
    }
}
