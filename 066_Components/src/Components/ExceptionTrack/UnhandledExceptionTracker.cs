/*
 * After Init, unobserved task exceptions are marked observed, flattened to their leaf exceptions,
 * and those that HandledAsExternalException does not classify as external are logged; Destroy
 * detaches the handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo.UniReport;
using UnityEngine;

namespace Components.ExceptionTrack
{
    public class UnhandledExceptionTracker
    {
        public static IReporter LogReporter { get; set; }
        public static void Init()
        {
            // Each call adds the handler again, so repeated Init without Destroy logs each
            // exception more than once.
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskExceptionReceived;
        }

        static void TaskSchedulerUnobservedTaskExceptionReceived(object sender, UnobservedTaskExceptionEventArgs e)
        {
            e.SetObserved();
            foreach (var exception in from ex in e.Exception.Flatten().InnerExceptions
                                      where !ExceptionFormatter.HandledAsExternalException(ex)
                                      select ex)
            {
                DebugWrapper.LogException(exception);
            }
        }

        public static void Destroy()
        {
            TaskScheduler.UnobservedTaskException -= TaskSchedulerUnobservedTaskExceptionReceived;
        }
    }

}
