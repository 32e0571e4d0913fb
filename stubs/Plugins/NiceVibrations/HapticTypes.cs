// Stand-in for Nice Vibrations' HapticTypes (More Mountains): the kinds of haptic feedback a device can play.
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        Selection,
        Success,
        Warning,
        Failure,
        LightImpact,
        MediumImpact,
        HeavyImpact,
        RigidImpact,
        SoftImpact,
        None
    }
}
