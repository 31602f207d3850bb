/*
 * Small Task helpers: ToFinishedTask wraps a value in an already completed task, and Ignore lets a
 * task run unawaited while still logging its faults.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Components.Extend
{
    public static class TaskExtension
    {
        public static Task<T> ToFinishedTask<T>(this T vl)
        {
            return Task.FromResult(vl);
        }

        public static void Ignore(this Task task, [CallerMemberName] string context = null)
        {
            task.ContinueWith(t =>
            {
                // Only faults are inspected; leaf exceptions that HandledAsExternalException
                // classifies as external are reported there and skipped, and the rest are logged.
                if(t.IsFaulted && t.Exception != null) {
                    foreach (var exception in from ex in t.Exception.Flatten().InnerExceptions
                                              where !ExceptionTrack.ExceptionFormatter.HandledAsExternalException(ex)
                                              select ex)
                    {
                        DebugWrapper.LogException(exception);
                    }
                }
            });
        }
    }
}
