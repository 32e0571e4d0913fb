// Stand-in for UnityEngine.Animator (Unity engine): the component a Timeline animation track animates; the pose is written straight to its transforms.
namespace UnityEngine
{
    /// <summary>
    /// Bound to an animation track with PlayableDirector.SetGenericBinding: while the director
    /// plays, the track's clips pose this object and its children. A disabled animator (or one on
    /// an inactive object) is left as it is.
    /// </summary>
    public class Animator : Behaviour
    {
    }
}
