// Part of the engine stand-in: hands work finished on other threads (web requests, read-backs) to the main thread's
// SynchronizationContext (the frame loop's), where the engine delivers such results. Without one (the frame loop not
// started) the work runs where it finished.
using System;
using System.Threading;

namespace UnityEngine
{
    internal static class MainThread
    {
        // Called on the main thread when the work starts.
        internal static SynchronizationContext Capture() => SynchronizationContext.Current;

        internal static void Post(SynchronizationContext main, Action action)
        {
            if (main != null) main.Post(_ => action(), null);
            else action();
        }
    }
}
