// Stand-in for UnityEngine.RemoteSettings (Unity Remote Config service): no server; each read is logged and answers the caller's default.
namespace UnityEngine
{
    public static class RemoteSettings
    {
        public static bool GetBool(string key, bool defaultValue = false)
        {
            Debug.Log("RemoteSettings.GetBool " + key + " -> " + defaultValue + " (default)");
            return defaultValue;
        }
    }
}
