/*
 * Wraps a started process so callers can poll whether it has exited, read its exit code and
 * release it with Dispose. After Dispose, the handle reads as exited with an exit code of -1.
 */
using System;
using System.Diagnostics;

namespace Components.ProcessComm
{
    public class ProcessHandle : IDisposable
    {
        public bool HasExited => _process == null || _process.HasExited;
        /// <summary>
        /// Gives -1 once the process has been disposed.
        /// </summary>
        public int ExitCode => _process?.ExitCode ?? -1;

        private Process _process;

        private ProcessHandle(Process p)
        {
            _process = p;
        }

        public static ProcessHandle Start(string fileName, string args, string workDir, bool createNoWindow = false, bool useShellExecute = false)
        {
            var p = Process.Start(new ProcessStartInfo(fileName, args)
            {
                WorkingDirectory = workDir,
                CreateNoWindow = createNoWindow,
                UseShellExecute = useShellExecute,
            });
            // Process.Start can return null when no new process resource is started, for example
            // when the shell reuses an existing process. That case yields a null handle rather
            // than an exception.
            if (p == null)
            {
                return null;
            }

            return new ProcessHandle(p);
        }
        
        public void Dispose()
        {
            // Clearing the field after disposing makes later HasExited and ExitCode reads use
            // their null fallbacks.
            _process?.Dispose();
            _process = null;
        }
    }
}
