// Stand-in for DOTween (Demigiant): the DG.Tweening.Plugins.Core.PathCore namespace, which src imports but builds no path from.
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>The waypoints of a path tween. No src file makes path tweens, so it only holds its waypoints.</summary>
    public class Path
    {
        /// <summary>The path's waypoints.</summary>
        public Vector3[] wps = new Vector3[0];
    }
}
