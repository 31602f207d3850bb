using System;
using System.Collections.Generic;
using UnityTelemetry.Internal;
using System.Threading;
using System.Threading.Tasks;

namespace UnityTelemetry
{
    /// <summary>
    /// Batching telemetry client. Enqueue() appends to a bounded ring buffer; items
    /// are flushed through the configured transport on FlushInterval or when
    /// FlushAsync() is called. A flush is attempted once the buffer holds BatchSize
    /// items, or — for a trickle of items that isn't reached within FlushInterval —
    /// whatever unsent items are in the buffer when an interval elapses.
    /// <para>
    /// The background flush thread is a plain <see cref="Thread"/>; transport calls
    /// are awaited synchronously on it. The logger may therefore be invoked from
    /// that background thread.
    /// </para>
    /// </summary>
    public sealed class TelemetryClient<T> : IDisposable
    {
        private readonly TelemetryOptions<T> _options;
        private readonly RingBuffer<T> _buffer;
        private readonly object _bufferLock = new object();
        private readonly ManualResetEventSlim _signal = new ManualResetEventSlim(false);

        private volatile bool _flushRequested;
        private readonly Thread _worker;
        private volatile bool _shutdown;
        private volatile bool _disposed;

        // A monotonically increasing id for the segment currently accumulating
        // enqueued items. Formatted as a plain numeric string; on startup the
        // counter continues above the greatest numeric id found among the
        // persisted segments (see RestorePersistedItems).
        private long _segmentCounter;
        private string _currentSegmentId;

        // Segments whose items are held in the buffer under an id other than the one a
        // later flush captures; removed from the persister once a flush commits.
        private readonly List<string> _retainedSegmentIds = new List<string>();

        /// <summary>
        /// Completed once a requested flush has been handled, then replaced with a
        /// fresh source for the next caller (see NotifyFlushWaiters()).
        /// </summary>
        private TaskCompletionSource<bool> _flushTcs =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>
        /// Private so that construction always goes through Create(), which validates options and
        /// restores persisted items before the worker starts.
        /// </summary>
        private TelemetryClient(TelemetryOptions<T> options)
        {
            _options = options;
            _buffer = new RingBuffer<T>(options.BufferCapacity);
            _currentSegmentId = NextSegmentId();
            _worker = new Thread(WorkerLoop) { Name = "TelemetryClient-Worker", IsBackground = true };
        }

        public static TelemetryClient<T> Create(TelemetryOptions<T> options)
        {
            ValidateOptions(options);

            var client = new TelemetryClient<T>(options);
            // Restore runs before the worker thread starts, so the buffer and segment counter are
            // filled without any concurrent flush.
            client.RestorePersistedItems();

            client._worker.Start();

            if (client.ShouldLog(TelemetryLogLevel.Debug))
            {
                client.Logger(TelemetryLogLevel.Debug,
                    $"Client created. BufferCapacity={options.BufferCapacity}, BatchSize={options.BatchSize}, FlushInterval={options.FlushInterval.TotalSeconds}s");
            }

            return client;
        }

        public TelemetryOptions<T> Options => _options;

        /// <summary>
        /// Appends <paramref name="item"/> to the in-memory buffer. When the buffer
        /// is at capacity the oldest buffered item is overwritten and a Warning is
        /// logged — this method never blocks waiting for buffer space. If the buffer
        /// is full while a flush is in progress, the item is dropped instead.
        /// The background flush thread is woken whenever the buffer holds at least
        /// BatchSize items. Logs at Debug level on every successful enqueue, which
        /// can be very noisy at high item rates.
        /// Throws <see cref="ObjectDisposedException"/> if called after Dispose().
        /// </summary>
        public void Enqueue(T item)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(TelemetryClient<T>));
            }

            bool wakeWorker;
            lock (_bufferLock)
            {
                AddResult result = _buffer.TryAdd(item);
                if (result == AddResult.Dropped)
                {
                    // Only reachable while the flush thread is mid-send — see
                    // RingBuffer.TryAdd(). Warn so sustained back-pressure is visible.
                    if (ShouldLog(TelemetryLogLevel.Warning))
                    {
                        Logger(TelemetryLogLevel.Warning, $"Buffer full during flush ({_options.BufferCapacity}), item dropped");
                    }
                    return;
                }

                // Persisted only after the buffer accepted the item, so a dropped item never
                // reaches durable storage; an overwritten item still stays in its older segment.
                _options.Persister?.Append(_currentSegmentId, item);

                if (ShouldLog(TelemetryLogLevel.Debug))
                {
                    Logger(TelemetryLogLevel.Debug, $"Enqueued item. BufferCount={_buffer.Count}");
                }

                if (result == AddResult.Overwritten && ShouldLog(TelemetryLogLevel.Warning))
                {
                    Logger(TelemetryLogLevel.Warning, $"Buffer full ({_options.BufferCapacity}), oldest item overwritten");
                }

                // Wake the worker whenever a full batch is buffered.
                wakeWorker = _buffer.Count >= _options.BatchSize;
            }

            if (wakeWorker)
            {
                _signal.Set();
            }
        }

        /// <summary>
        /// Requests an immediate flush of current buffer contents. The returned task
        /// completes once the worker has handled the request, including when there
        /// was nothing buffered to send.
        /// Cancellation is not currently supported — pass anything in
        /// <paramref name="cancellationToken"/> and it will be ignored.
        /// Throws <see cref="ObjectDisposedException"/> if called after Dispose().
        /// </summary>
        public Task FlushAsync(CancellationToken cancellationToken = default)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(TelemetryClient<T>));
            }

            // The task is captured before the request flag is set, so a worker wake-up that swaps
            // the source in between still completes the task returned here.
            Task<bool> task;
            lock (_bufferLock)
            {
                task = _flushTcs.Task;
                _flushRequested = true;
            }
            _signal.Set();
            return task;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            _shutdown = true;
            _signal.Set();

            // Give the worker its final flush attempt and let it return. The timeout
            // is only a safety net against an indefinitely stuck transport or
            // persister: if it elapses, Dispose() returns anyway and whatever is
            // still buffered may be lost.
            if (_worker.IsAlive)
            {
                // Join runs on the calling thread; if Dispose() is called from the logger on the
                // worker thread itself, it waits the full 30 seconds.
                _worker.Join(TimeSpan.FromSeconds(30));
            }

            // The worker may still be running after a timed-out Join, and any later Set or Wait on
            // this disposed event would throw.
            _signal.Dispose();

            if (ShouldLog(TelemetryLogLevel.Debug))
            {
                Logger(TelemetryLogLevel.Debug, "Client disposed");
            }
        }


        private void WorkerLoop()
        {
            try
            {
                RunLoop();
            }
            catch (Exception ex)
            {
                if (ShouldLog(TelemetryLogLevel.Error))
                {
                    Logger(TelemetryLogLevel.Error, $"Worker thread crashed: {ex}");
                }
            }
        }

        private void RunLoop()
        {
            while (!_shutdown)
            {
                // Returns true as soon as Enqueue, FlushAsync or Dispose sets the signal; false
                // means FlushInterval passed with no wake-up.
                bool explicitSignal = _signal.Wait(_options.FlushInterval);
                // Reset comes before the buffer is read, so a Set that arrives during the flush
                // below is kept for the next wait and is not lost.
                _signal.Reset();
                // Read once per wake-up rather than per comparison.
                int batchSize = _options.BatchSize;
                bool flushRequested;
                lock (_bufferLock)
                {
                    flushRequested = _flushRequested;
                    _flushRequested = false;
                }
                // The interval elapsed without an explicit wake-up from Enqueue/
                // FlushAsync — leftover buffered items get a flush of their own.
                bool intervalElapsed = !explicitSignal;

                int count;
                lock (_bufferLock)
                {
                    count = _buffer.Count;
                }

                // Send when a full batch is buffered, when FlushAsync() asked for it,
                // or when the interval elapsed with items still waiting.
                bool batchReady = count >= batchSize;
                if (count > 0 && (flushRequested || batchReady || intervalElapsed))
                {
                    bool committed = PerformFlush();
                    lock (_bufferLock)
                    {
                        count = _buffer.Count;
                    }
                    // Keep flushing until we no longer have a full batch or a send does not
                    // commit; leftovers are picked up by the next signal, flush request or interval.
                    while (count >= batchSize && committed && !_shutdown)
                    {
                        committed = PerformFlush();
                        lock (_bufferLock)
                        {
                            count = _buffer.Count;
                        }
                    }
                }

                // A pending FlushAsync() caller is completed after every wake-up that
                // consumed its request, whether or not anything was sent.
                if (flushRequested)
                {
                    NotifyFlushWaiters();
                }
            }

            // Final drain on shutdown: flush whatever is left so Dispose() doesn't
            // silently drop buffered items.
            int leftover;
            lock (_bufferLock)
            {
                leftover = _buffer.Count;
            }
            if (leftover > 0)
            {
                if (ShouldLog(TelemetryLogLevel.Debug))
                {
                    Logger(TelemetryLogLevel.Debug, "Shutdown: performing final flush");
                }
                // Each pass sends one contiguous run; passes continue while sends commit and
                // items remain. Items of a send that does not commit stay in their persisted segments.
                bool committed;
                do
                {
                    committed = PerformFlush();
                    lock (_bufferLock)
                    {
                        leftover = _buffer.Count;
                    }
                }
                while (leftover > 0 && committed);
            }

            NotifyFlushWaiters(); // avoid leaving a caller waiting after shutdown
        }

        /// <summary>
        /// Sends the buffer's first contiguous run; true when a non-empty batch was committed.
        /// </summary>
        private bool PerformFlush()
        {
            IReadOnlyList<T> batch;
            string segmentId;
            lock (_bufferLock)
            {
                // Returns at most the run up to the end of the backing array. With capacity 10,
                // head 8 and 5 items, only 2 are sent here.
                batch = _buffer.BeginFlush();
                if (batch.Count == 0)
                {
                    return false;
                }
                // Capture this segment's id while still holding the lock, paired with
                // the batch it describes — Enqueue() may already be appending to a new
                // segment by the time the transport call below returns.
                segmentId = _currentSegmentId;
                // Items enqueued from here on are persisted under a new id, so removing the old
                // segment on success leaves them untouched.
                _currentSegmentId = NextSegmentId();
            }

            IReadOnlyDictionary<string, string> globalLabels = _options.GlobalLabels;

            if (ShouldLog(TelemetryLogLevel.Debug))
            {
                Logger(TelemetryLogLevel.Debug, $"Flush started. Items={batch.Count}, SegmentId={segmentId}");
            }

            bool success = SendWithRetry(batch, globalLabels);

            lock (_bufferLock)
            {
                if (success)
                {
                    _buffer.CommitFlush();
                    // The whole segment is removed even when the batch held only part of it,
                    // because it was the first contiguous run.
                    _options.Persister?.Remove(segmentId);
                    foreach (string retainedId in _retainedSegmentIds)
                    {
                        _options.Persister?.Remove(retainedId);
                    }
                    _retainedSegmentIds.Clear();
                    if (ShouldLog(TelemetryLogLevel.Debug))
                    {
                        Logger(TelemetryLogLevel.Debug, $"Flush committed. Removed segment {segmentId}");
                    }
                }
                else
                {
                    _buffer.AbortFlush();
                    _retainedSegmentIds.Add(segmentId);
                    // The segment is left in the persister so the batch can be
                    // recovered on the next start.
                    if (ShouldLog(TelemetryLogLevel.Warning))
                    {
                        Logger(TelemetryLogLevel.Warning, $"Flush aborted, {batch.Count} items retained in buffer");
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Atomically swaps _flushTcs for a fresh source and completes the previous
        /// one, releasing any FlushAsync() caller waiting on it.
        /// </summary>
        private void NotifyFlushWaiters()
        {
            // Replaced before completion, so a FlushAsync() call racing with this gets the new
            // source and waits for the next handled request.
            TaskCompletionSource<bool> prev;
            lock (_bufferLock)
            {
                // A request made after this wake-up read the flag is still pending; its source
                // is completed once the worker has handled it on the next pass.
                if (_flushRequested && !_shutdown)
                {
                    return;
                }
                prev = Interlocked.Exchange(ref _flushTcs, new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously));
            }
            prev.TrySetResult(true);
        }

        private bool SendWithRetry(IReadOnlyList<T> batch, IReadOnlyDictionary<string, string> globalLabels)
        {
            int maxRetries = _options.MaxRetries;
            TimeSpan baseDelay = _options.RetryBaseDelay;
            int totalAttempts = maxRetries + 1;
            for (int attempt = 0; attempt <= maxRetries; attempt++)
            {
                if (attempt > 0)
                {
                    // Delay doubles from twice the base: with a 1s base, attempts 2, 3 and 4 wait
                    // 2s, 4s and 8s. The flush thread is blocked for that time.
                    TimeSpan delay = TimeSpan.FromTicks(baseDelay.Ticks * (1L << attempt));
                    if (ShouldLog(TelemetryLogLevel.Debug))
                    {
                        Logger(TelemetryLogLevel.Debug, $"Retrying after {delay.TotalMilliseconds}ms");
                    }
                    Thread.Sleep(delay);
                }

                if (ShouldLog(TelemetryLogLevel.Debug))
                {
                    Logger(TelemetryLogLevel.Debug, $"Send attempt {attempt + 1}/{totalAttempts}. BatchSize={batch.Count}");
                }

                SendResult result;
                try
                {
                    // Blocks the worker on the async send; CancellationToken.None means a hanging
                    // transport stalls flushing, which Dispose only bounds with its Join timeout.
                    result = _options.Transport.SendAsync(batch, globalLabels, CancellationToken.None).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    if (ShouldLog(TelemetryLogLevel.Error))
                    {
                        Logger(TelemetryLogLevel.Error, $"Send threw: {ex.Message}");
                    }
                    // A thrown exception counts as a retryable failure and uses up one attempt.
                    continue;
                }

                if (result == SendResult.Success)
                {
                    if (ShouldLog(TelemetryLogLevel.Debug))
                    {
                        Logger(TelemetryLogLevel.Debug, $"Send succeeded on attempt {attempt + 1}");
                    }
                    return true;
                }
                if (result == SendResult.NonRetryableFailure || result == SendResult.Cancelled)
                {
                    if (ShouldLog(TelemetryLogLevel.Error))
                    {
                        Logger(TelemetryLogLevel.Error, $"Send failed ({result}), will not retry");
                    }
                    return false;
                }

                if (ShouldLog(TelemetryLogLevel.Warning))
                {
                    Logger(TelemetryLogLevel.Warning, $"Send attempt {attempt + 1} failed (RetryableFailure)");
                }
            }

            if (ShouldLog(TelemetryLogLevel.Warning))
            {
                Logger(TelemetryLogLevel.Warning, $"All {totalAttempts} retries exhausted");
            }
            return false;
        }

        private void RestorePersistedItems()
        {
            if (_options.Persister == null)
            {
                return;
            }

            IReadOnlyList<PersistedSegment<T>> segments = _options.Persister.LoadAll();
            if (segments.Count == 0)
            {
                return;
            }

            long greatestSegmentId = 0L;
            int itemCount = 0;
            foreach (PersistedSegment<T> segment in segments)
            {
                // If the restored segments hold more than BufferCapacity items, the oldest
                // restored items are overwritten, since no flush is in progress yet.
                _buffer.AddRange(segment.Items);
                itemCount += segment.Items.Count;

                if (long.TryParse(segment.SegmentId, out long parsed) && parsed > greatestSegmentId)
                {
                    greatestSegmentId = parsed;
                }
            }

            if (ShouldLog(TelemetryLogLevel.Debug))
            {
                Logger(TelemetryLogLevel.Debug, $"Restored {itemCount} items from {segments.Count} persisted segments");
            }

            // Start fresh ids above everything that already exists on disk, so a
            // persisted segment's id can never collide with (and be overwritten by)
            // a brand-new segment opened by the first Enqueue() call after startup.
            _segmentCounter = greatestSegmentId;
            _currentSegmentId = NextSegmentId();

            // The restored items now live in the in-memory buffer; the loaded segments
            // stay in the persister until a flush commits.
            foreach (PersistedSegment<T> segment in segments)
            {
                // Removed with the next committed flush, so a crash before then keeps them.
                _retainedSegmentIds.Add(segment.SegmentId);
            }
        }

        private static void ValidateOptions(TelemetryOptions<T> options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (options.Transport == null)
            {
                throw new ArgumentException("Transport is required.", nameof(options));
            }
            if (options.BufferCapacity <= 0)
            {
                throw new ArgumentException("BufferCapacity must be > 0.", nameof(options));
            }
            // BatchSize may still be changed afterwards through its setter; this check only covers
            // the value at creation.
            if (options.BufferCapacity < options.BatchSize)
            {
                throw new ArgumentException("BufferCapacity must be >= BatchSize.", nameof(options));
            }
        }

        private string NextSegmentId()
        {
            return Interlocked.Increment(ref _segmentCounter).ToString();
        }

        private Action<TelemetryLogLevel, string> Logger => _options.Logger;

        /// <summary>
        /// Reads Logger on each call, so a log call follows every positive check.
        /// </summary>
        private bool ShouldLog(TelemetryLogLevel level) => Logger != null && level >= _options.MinLogLevel;
    }
}
