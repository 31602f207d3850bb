/*
 * Calls Record on a fixed set of recorders at a fixed interval on a background task until
 * disposed. The constructor copies the recorders and starts the loop at once, so recording runs
 * alongside the caller. Dispose cancels the token that the loop checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Crookshanks.Utils
{
    public class BackgroundRecordManager : IDisposable
    {
        private readonly int _durationMs;
        private readonly List<IRecorder> _recorders;
        private readonly CancellationTokenSource _cancellationTokenSource;

        public BackgroundRecordManager(int durationMs, params IRecorder[] recorders)
        {
            _durationMs = durationMs;
            _recorders = new List<IRecorder>(recorders);
            _cancellationTokenSource = new CancellationTokenSource();
            Task.Run(Loop, _cancellationTokenSource.Token);
        }

        private async Task Loop()
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                // The delay ignores the token, so after Dispose the loop ends only when the
                // current wait elapses, and the check below then skips recording.
                await Task.Delay(_durationMs);
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                foreach (var recorder in _recorders)
                {
                    try
                    {

                        recorder.Record();
                    }
                    catch (Exception e)
                    {
                        // Each recorder's exception is caught on its own, so one failure neither
                        // skips the rest nor ends the loop.
                        Console.WriteLine(e);
                    }
                }
            }
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
        }
    }
}
