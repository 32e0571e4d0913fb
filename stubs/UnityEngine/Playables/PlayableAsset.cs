// Stand-in for UnityEngine.Playables.PlayableAsset (Unity engine): an asset a PlayableDirector plays.
namespace UnityEngine.Playables
{
    public abstract class PlayableAsset : ScriptableObject
    {
        /// <summary>How long the asset plays, in seconds.</summary>
        public virtual double duration
        {
            get { return double.PositiveInfinity; }
        }
    }
}
