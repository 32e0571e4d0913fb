// Stand-in for UnityEngine.Cursor (Unity engine): the mouse cursor's visibility, kept as a setting (nothing is drawn).
using UnityStandIn;

namespace UnityEngine
{
    public static class Cursor
    {
        static Cursor()
        {
            EngineLoop.Resetting += () => visible = true;
        }

        public static bool visible { get; set; } = true;
    }
}
