// Stand-in for NiceVibrations' MMVibrationManager (beside the vendored HapticTypes): the vibration switch, the haptic calls and RunVibration (a vibration hyperlink); this host has no vibration motor, so the calls do nothing.
namespace MoreMountains.NiceVibrations
{
    public static partial class MMVibrationManager
    {
        public static bool isVibrationOn { get; private set; } = true;

        public static void ToggleVibrationOn(bool isOn) => isVibrationOn = isOn;
        public static void iOSInitializeHaptics() { }
        public static void Vibrate() { }
        public static void Haptic(HapticTypes type) { }
        public static void HapticPattern(int[] pattern, HapticTypes[] types) { }
        public static void RunVibration(object link) { }
    }
}
