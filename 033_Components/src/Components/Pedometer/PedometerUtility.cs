using System;
using ViewComponents.Async;

namespace Components.Pedometer
{
    public static class PedometerUtility
    {
        /// <summary>
        /// Native step callbacks arrive on any thread; this runs the action on Unity's main thread.
        /// </summary>
        public static void Dispatch(Action action)
        {
            UnitySynchronizationContext.RunOnUnityScheduler(action);
        }
    }
}
