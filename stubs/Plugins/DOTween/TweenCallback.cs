// Stand-in for DOTween (Demigiant): the callback delegate tweens call (OnComplete).
namespace DG.Tweening
{
    /// <summary>A callback without arguments that a tween calls.</summary>
    public delegate void TweenCallback();
}
