// Stand-in for UnityEngine.Playables.PlayState (Unity engine): whether a director is playing.
namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }
}
