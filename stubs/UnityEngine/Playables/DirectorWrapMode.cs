// Stand-in for UnityEngine.Playables.DirectorWrapMode (Unity engine): what a director does at the end of its asset.
namespace UnityEngine.Playables
{
    public enum DirectorWrapMode
    {
        /// <summary>Keeps playing on the last frame.</summary>
        Hold,
        /// <summary>Starts again from the beginning.</summary>
        Loop,
        /// <summary>Stops (time back to 0).</summary>
        None
    }
}
