/*
 * Static pedometer entry points: here Initialize and Release do nothing, and the support and
 * authorization checks both return false.
 */
namespace Components.Pedometer
{
    public static class PedometerBridge
    {
        private const string Assembly = "Pedometer";

        public static void Initialize(StepCallback callback) { }

        public static void Release() { }

        public static bool IsSupported() { return false; }

        public static bool AuthorizationStatus() { return false; }
    }
}
