/*
 * Hands out prefixed names drawn at random from a serialized list without repeats until every name
 * is used. temporaryList is the pool of unused names: each draw removes its pick, and an empty
 * pool is refilled from list. Enabling the asset registers it as the static instance when flagged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList
{
    public class NameFromListGeneratorCyborg : ScriptableObject
    {
        public string preName = "AI-";

        public static NameFromListGeneratorCyborg instance;

        [NotReorderable]
        [SerializeField]
        List<string> list;

        public List<string> temporaryList;

        public bool isSimpleSingleton = true;

        void OnEnable()
        {
            if (isSimpleSingleton)
            {
                instance = this;
            }
        }

        [EditorButtonAttributeScriptableObject]
        void ResetTemporaryList()
        {
            temporaryList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                temporaryList.Add(list[i]);
            }
        }

        [EditorButtonAttributeScriptableObject]
        public string GetRandomUniqueString()
        {
            //reset if empty
            if (temporaryList.Count <= 0)
            {
                ResetTemporaryList();
            }

            //get the random name
            int randomIndex = UnityEngine.Random.Range(0, temporaryList.Count);
            string randomName = temporaryList[randomIndex];

            //remove randomName entry
            temporaryList.RemoveAt(randomIndex);

            //append prefix
            randomName = preName + randomName;

            // With list {Red, Blue} and preName AI-, two calls return both names, for example
            // AI-Blue then AI-Red, before a third call refills the pool.
            return randomName;
        }
    }
}
