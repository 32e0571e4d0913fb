// Part of the Unity engine stand-in: the build list of scenes; the player fills it with the methods that build each scene.
using System;
using System.Collections.Generic;

namespace UnityStandIn
{
    public static class BuildSettings
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        /// <summary>Adds a scene to the end of the build list.</summary>
        public static void Add(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void Clear()
        {
            scenes.Clear();
        }

        public static int Count
        {
            get { return scenes.Count; }
        }

        public static string NameAt(int index)
        {
            return index >= 0 && index < scenes.Count ? scenes[index].name : null;
        }

        public static int IndexOf(string nameOrPath)
        {
            for (int i = 0; i < scenes.Count; i++)
            {
                string n = scenes[i].name;
                if (n == nameOrPath || nameOrPath.EndsWith("/" + n) || nameOrPath.EndsWith("/" + n + ".unity")) return i;
            }
            return -1;
        }

        internal static void Build(int index)
        {
            scenes[index].build();
        }
    }
}
