/*
 * Launches an external application through the shell, using the application's own folder as the
 * working directory. It can also run a callback on a coroutine once a launched process has exited.
 */
using System;

namespace Components.ProcessComm
{
    using Path = System.IO.Path;
    public static class LaunchHelper
    {
        public static ProcessHandle LaunchApplication(string appPathFile, string paramater)
        {
            try
            {
                return ProcessHandle.Start(appPathFile, paramater,
                    System.IO.Path.GetDirectoryName(appPathFile), createNoWindow: false, useShellExecute: true);
            }
            catch (Exception ex)
            {
                // Failures are logged with the path and arguments and turned into a null handle,
                // so callers must check for null.
                DebugWrapper.LogExceptionWithExtraMessage(ex, "Launch " + appPathFile + " " + paramater + " fail.");
                return null;
            }
        }

        public static void ListenExited(ProcessHandle process, Action onExited)
        {
            // The wait runs on the app controller's coroutine runner. A disposed handle reports
            // HasExited as true, so the callback still fires after Dispose.
            Common.AppController.Instance.StartCoroutine(GameBase.EngineImport.PureCoroutine.WaitWhile(() => !process.HasExited, 1f, onExited));
        }
    }
}
