// Stand-in for UnityEngine.RemoteSettings (Unity Remote Config service): no server; each read is logged and answers the caller's default, unless a test set the value.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        static readonly Dictionary<string, bool> fromTests = new Dictionary<string, bool>();

        public static bool GetBool(string key, bool defaultValue = false)
        {
            if (fromTests.TryGetValue(key, out bool value))
            {
                Debug.Log("RemoteSettings.GetBool " + key + " -> " + value);
                return value;
            }
            Debug.Log("RemoteSettings.GetBool " + key + " -> " + defaultValue + " (default)");
            return defaultValue;
        }

        /// <summary>For tests only: the value the remote service would send for this key.</summary>
        public static void SetBoolForTests(string key, bool value)
        {
            fromTests[key] = value;
        }

        internal static void Reset()
        {
            fromTests.Clear();
        }
    }
}
