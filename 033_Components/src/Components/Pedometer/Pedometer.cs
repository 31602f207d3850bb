using System;

namespace Components.Pedometer
{
    /// <summary>
    /// One step session over the platform pedometer. It reports support and authorization once, and
    /// forwards step events until disposed.
    /// </summary>
    public class Pedometer : IDisposable
    {
        public static IPedometer Implementation { get; private set; }

        private StepCallback _onStep;

        public Pedometer(StepCallback onStep, Action<bool> isAuthorized, Action<bool> isSupportedCallback)
        {
            if (Implementation == null) Implementation = new PedometeriOS();
            var supported = Implementation.IsSupported;
            isSupportedCallback?.Invoke(supported);
            var authorized = supported && Implementation.AuthorizationStatusAuthorized();
            isAuthorized?.Invoke(authorized);
            if (!authorized) return;
            _onStep = onStep;
            Implementation.OnStep += _onStep;
        }

        public void Dispose()
        {
            if (_onStep == null) return;
            Implementation.OnStep -= _onStep;
            _onStep = null;
        }
    }
}
