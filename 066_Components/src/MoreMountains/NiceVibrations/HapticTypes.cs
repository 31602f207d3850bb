/*
 * Haptic kinds with explicit values from 0 to 7; None is 0 and so is the default.
 */
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        None = 0,
        Selection = 1,
        Success = 2,
        Warning = 3,
        Failure = 4,
        LightImpact = 5,
        MediumImpact = 6,
        HeavyImpact = 7,
    }
}
