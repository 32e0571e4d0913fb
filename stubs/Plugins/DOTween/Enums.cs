// Stand-in for DOTween (Demigiant): the Ease, LoopType and RotateMode enums.
namespace DG.Tweening
{
    /// <summary>Easing curves. <see cref="Unset"/> means the default ease (OutQuad, as in DOTween).</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce
    }

    /// <summary>How a looping tween starts each new loop.</summary>
    public enum LoopType
    {
        /// <summary>Each loop starts again from the start value.</summary>
        Restart,
        /// <summary>Loops go forward and backward in turn.</summary>
        Yoyo,
        /// <summary>Each loop continues from where the last one ended, adding the same change.</summary>
        Incremental
    }

    /// <summary>How DORotate goes from the start rotation to the end one.</summary>
    public enum RotateMode
    {
        /// <summary>The shortest way on each axis, never beyond 360 degrees.</summary>
        Fast,
        /// <summary>The angles are tweened as given, so a rotation can go beyond 360 degrees.</summary>
        FastBeyond360,
        /// <summary>The end value is added to the start rotation around the world axes.</summary>
        WorldAxisAdd,
        /// <summary>The end value is added to the start rotation around the local axes.</summary>
        LocalAxisAdd
    }
}
