// Stand-in for SaveGameFree (Bayat Games): saves and loads values by identifier, one JSON file each under Application.persistentDataPath.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    /// <summary>
    /// Saves values as JSON files named by their identifier in Application.persistentDataPath.
    /// Numbers, strings, bools, lists and [Serializable] classes and structs round-trip through
    /// their fields, as Unity serializes them.
    /// </summary>
    public static class SaveGame
    {
        /// <summary>Writes <paramref name="obj"/> under <paramref name="identifier"/>, replacing what was there.</summary>
        public static void Save<T>(string identifier, T obj)
        {
            string path = PathOf(identifier);
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllText(path, JsonSerializer.Serialize(obj, SaveGameJson.Options));
        }

        /// <summary>Reads the value saved under <paramref name="identifier"/>, or default(T) if none.</summary>
        public static T Load<T>(string identifier)
        {
            return Load(identifier, default(T));
        }

        /// <summary>Reads the value saved under <paramref name="identifier"/>, or <paramref name="defaultValue"/> if none.</summary>
        public static T Load<T>(string identifier, T defaultValue)
        {
            string path = PathOf(identifier);
            if (!File.Exists(path)) return defaultValue;
            try
            {
                return JsonSerializer.Deserialize<T>(File.ReadAllText(path), SaveGameJson.Options);
            }
            catch (JsonException e)
            {
                Debug.LogWarning("SaveGame: could not read '" + identifier + "': " + e.Message);
                return defaultValue;
            }
        }

        /// <summary>True if something is saved under <paramref name="identifier"/>.</summary>
        public static bool Exists(string identifier)
        {
            return File.Exists(PathOf(identifier));
        }

        /// <summary>Deletes what is saved under <paramref name="identifier"/>, if anything.</summary>
        public static void Delete(string identifier)
        {
            string path = PathOf(identifier);
            if (File.Exists(path)) File.Delete(path);
        }

        static string PathOf(string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) throw new ArgumentNullException(nameof(identifier));
            return Path.Combine(Application.persistentDataPath, identifier);
        }
    }
}
