/*
 * Adapts the native bridge to IPedometer. The first OnStep subscriber starts the bridge with a
 * static callback, and removing the last subscriber releases it. Native step reports are passed
 * through PedometerUtility.Dispatch and forwarded to the subscribers of the instance held in
 * Pedometer.Implementation, if that instance is a PedometeriOS.
 */
using AOT;

namespace Components.Pedometer
{
    // iOS pedometer API implementation
    public sealed class PedometeriOS : IPedometer
    {
        private StepCallback _stepCallback;

        event StepCallback IPedometer.OnStep
        {
            add
            {
                // The bridge is started only when the first handler arrives, so later subscribers
                // share one native registration.
                if (_stepCallback == null)
                {
                    PedometerBridge.Initialize(OnStep);
                }
                _stepCallback += value;
            }
            remove
            {
                _stepCallback -= value;
                // The bridge is released only when no handlers remain.
                if (_stepCallback != null) return;
                PedometerBridge.Release();
            }
        }

        bool IPedometer.IsSupported => PedometerBridge.IsSupported();

        public bool AuthorizationStatusAuthorized() => PedometerBridge.AuthorizationStatus();

        /// <summary>
        /// Native code can only call a static method marked this way, so the callback reaches
        /// instance state through Pedometer.Implementation.
        /// </summary>
        [MonoPInvokeCallback(typeof(StepCallback))]
        private static void OnStep(int steps, double distance)
        {
            PedometerUtility.Dispatch(() =>
            {
                (Pedometer.Implementation as PedometeriOS)?._stepCallback(steps, distance);
            });
        }
    }
}
