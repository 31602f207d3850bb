/*
 * Wraps a BestHTTP EventSource into a reconnecting server-sent-events client that passes message
 * data and errors to callbacks the caller supplies. The constructor builds the source and then
 * chains the Setup methods, each of which attaches handlers to the source's events.
 * SetupRequestAndOpen comes last, so every handler is in place before the first open. Errors and
 * heartbeat timeouts lead to ReOpen, which waits for the source to close, sleeps for a delay that
 * grows between failed attempts and resets on each open, then opens the same source again. Dispose
 * cancels the shared token source, which stops pending waits and makes later ReOpen calls return
 * at once.
 */
using BestHTTP;
using BestHTTP.ServerSentEvents;
using Components.NetWork;
using Nornerio.Bamboo.Debug;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using Logger = Nornerio.Bamboo.Debug.Logger;

namespace Components.ServerEvent
{
    public class SseClient : IDisposable
    {
        private const string Tag = "#SseClient#";
        /// <summary>
        /// Ticks of recent reconnects. Kept only when trackReconnect is true and the request asks
        /// for compression, and dropped once compression has been turned off.
        /// </summary>
        private List<long> reconnectTracker;
        /// <summary>
        /// Cancels the waits in ReOpen. It is null after Dispose, and ReOpen takes that as the
        /// signal to stop.
        /// </summary>
        private CancellationTokenSource cts;
        private Logger logger;
        private Action<string> messageProcessor;
        private Action<string, Exception> exceptionProcessor;
        private Action<SseConnectionState, SseConnectionState> onConnectionStateChanged;
        private SseRequest request;
        private EventSource eventSource;
        /// <summary>
        /// Delay before the next reconnect. It is set from ReconnectDelayInit at setup and on every
        /// open, and advanced by ReconnectDelayIncFn after each reconnect attempt.
        /// </summary>
        private float reconnectDelaySeconds;
        private ConnTelemetryTracker _telemetry;

        private SseConnectionState _connectionState;

        public SseConnectionState ConnectionState {
            get { return _connectionState; }
            private set
            {
                // Only real changes reach the watcher, so setting the same state twice raises no
                // callback.
                if (_connectionState == value)
                    return;
                var lastState = _connectionState;
                _connectionState = value;
                onConnectionStateChanged?.Invoke(lastState, value);
            }
        }

        /// <summary>
        /// Callbacks are set through the Set methods after this constructor returns, so the initial
        /// Connecting state is reported to no watcher, and the open runs asynchronously at the end
        /// of the chain.
        /// </summary>
        public SseClient(SseRequest request, bool trackReconnect = false)
        {
            this.request = request;
            if (trackReconnect)
                reconnectTracker = new List<long>();
            eventSource = new EventSource(new Uri(this.request.Url));
            cts = new CancellationTokenSource();
            ConnectionState = SseConnectionState.Connecting;

            // Handlers on one event run in the order they are attached here: on an error,
            // telemetry and logging run first, then the ReOpen handler, and only then ProcessError
            // hands the error to the caller's processor.
            SetupReport()
                .SetupTelemetry()
                .SetupLog()
                .SetupErrorReconnect()
                .SetupInitReconnectTime()
                .SetupHeartbeatReconnect()
                .SetupResponseCompression()
                .SetupMessageProcess()
                .SetupErrorProcess()
                .SetupStateChangedWatcher()
                .SetupRequestAndOpen();
        }

        /// <summary>
        /// Replaces any earlier processor, which receives only each message's Data.
        /// </summary>
        public SseClient SetMessageProcessor(Action<string> processor)
        {
            messageProcessor = processor;
            return this;
        }

        public SseClient SetErrorProcessor(Action<string, Exception> processor)
        {
            exceptionProcessor = processor;
            return this;
        }
        
        
        /// <summary>
        /// Called with (old, new) client states: Connected when the source reaches Open, and
        /// Reconnecting when ReOpen starts.
        /// </summary>
        public SseClient SetConnectionStateChangeWatcher(Action<SseConnectionState, SseConnectionState> watcher)
        {
            onConnectionStateChanged = watcher;
            return this;
        }

        public SseClient SetLogger(Logger logger)
        {
            this.logger = logger;
            return this;
        }

        /// <summary>
        /// async void, so exceptions cannot reach a caller; failures are logged here and retried by
        /// calling ReOpen again. A disposed client (a heartbeat timeout or a failed open after Dispose) is not reopened: its
        /// source is gone, and retrying would call ReOpen again without end.
        /// </summary>
        private async void ReOpen(string closeReason = "error")
        {
            if (cts == null)
                return;
            _telemetry?.OnDisconnected(closeReason);
            ConnectionState = SseConnectionState.Reconnecting;

            // 最近1分钟内：降速建立重连5次以上，应该是CDN问题，自动切换为不启用压缩
            if (request.CompressResponse && reconnectTracker != null)
            {
                reconnectTracker.Add(DateTime.UtcNow.Ticks);
                if (reconnectTracker.Count > 4)
                {
                    var last5thTime = reconnectTracker[reconnectTracker.Count - 5];
                    if (last5thTime > DateTime.UtcNow.Ticks - TimeSpan.FromMinutes(1).Ticks)
                    {
                        // Takes effect in the next SetupRequestAndOpen, which then sends
                        // Accept-Encoding identity.
                        request.CompressResponse = false;
                        reconnectTracker = null;
                        logger?.Error?.Log(BuildLog("1分钟内重连超过5次，禁用压缩传输！"));
                        App.uniReport.ReportStatisticsEvent("SSEException", "DisableCompress");
                    }
                }
            }
            
            EventSource es = eventSource;

            // 检测 CLOSING 状态
            try
            {
                // 等到状态变成 CLOSED
                while (es.State != States.Closed)
                {
                    es.Close();
                    // 避免打爆 CPU
                    await Task.Delay(TimeSpan.FromMilliseconds(5), cts.Token);
                }
                logger?.Warning?.Log(BuildLog($"Wait {reconnectDelaySeconds} seconds for Reconnecting"));
                _telemetry?.OnConnecting(isReconnect: true);
                // The continuation carries the token too, so a Dispose during the delay ends up as
                // TaskCanceledException below instead of a reopen. The delay grows only after the
                // open starts, so this attempt uses the old value.
                await Task.Delay(TimeSpan.FromSeconds(reconnectDelaySeconds), cts.Token)
                    .ContinueWith(_ =>
                    {
                        logger?.Warning?.Log(BuildLog("Reconnecting"));
                        SetupRequestAndOpen();
                        reconnectDelaySeconds = request.ReconnectDelayIncFn(reconnectDelaySeconds);
                    }, cts.Token);
            }
            catch (TaskCanceledException ex)
            {
                logger?.Error?.Log(BuildLog("Canceled"));
                logger?.Error?.Log(BuildLog(ex.Message));
            }
            catch (Exception ex)
            {
                logger?.Error?.Log(BuildLog(ex.Message));
                ReOpen();
            }
            finally
            {
                es = null;
            }
        }

        private string BuildLog(string logStr)
        {
            return $"{Tag} url:{request.Url} {logStr}";
        }

        /// <summary>
        /// Awaits the header builder, then sets the method, headers and encoding on the same source
        /// and opens it. Any failure other than cancellation goes to ReOpen.
        /// </summary>
        private async void SetupRequestAndOpen()
        {
            EventSource es = eventSource;
            try
            {
                es.InternalRequest.MethodType = request.Method;
                var headers = await request.RequestHeadersBuilder();
                headers.ForEach(header => { es.InternalRequest.SetHeader(header.Key, header.Value); });
                // Accept-Encoding follows request.CompressResponse, which ReOpen may already have
                // turned off.
                if (request.CompressResponse)
                    es.InternalRequest.SetHeader("Accept-Encoding", "deflate, gzip");
                else
                    es.InternalRequest.SetHeader("Accept-Encoding", "identity");
                es.Open();
            }
            catch (TaskCanceledException ex)
            {
                logger?.Error?.Log(BuildLog("Canceled"));
                logger?.Error?.Log(BuildLog(ex.Message));
            }
            catch (Exception ex)
            {
                logger?.Error?.Log(BuildLog(ex.Message));
                ReOpen();
            }
            finally
            {
                es = null;
            }
        }

        private SseClient SetupResponseCompression()
        {
            eventSource.OnOpen += s =>
            {
                if (s.InternalRequest.Response is EventSourceResponse response)
                {
                    // Checked on the response that actually arrived, so the log shows both what
                    // was asked for and what the server sent. MinDecompressLength changes only for
                    // a gzip response.
                    var isResponseCompressed = response.HasHeaderWithValue("content-encoding", "gzip");
                    if (isResponseCompressed)
                        response.MinDecompressLength = 8;
                    logger?.Info?.Log(BuildLog(
                        $"[compression] response compressed: {request.CompressResponse},{isResponseCompressed}"));
                }
            };
            return this;
        }

        private SseClient SetupMessageProcess()
        {
            eventSource.OnMessage += ProcessMessage;
            return this;
        }

        private SseClient SetupErrorProcess()
        {
            eventSource.OnError += ProcessError;
            return this;
        }

        private SseClient SetupStateChangedWatcher()
        {
            eventSource.OnStateChanged += OnStateChanged;
            return this;
        }

        private SseClient SetupInitReconnectTime()
        {
            var es = eventSource;
            reconnectDelaySeconds = request.ReconnectDelayInit;
            // Each successful open resets the delay, so backoff builds up only across attempts
            // that fail in a row.
            es.OnOpen += _ => { reconnectDelaySeconds = request.ReconnectDelayInit; };
            return this;
        }

        private SseClient SetupErrorReconnect()
        {
            var es = eventSource;
            // Returning false turns down the library's own retry, so reconnects on error go
            // through ReOpen.
            es.OnRetry += _ => false;
            es.OnError += (_, _) => ReOpen();
            return this;
        }

        private SseClient SetupHeartbeatReconnect()
        {
            if (null == request.HeartbeatTimeout)
                return this;

            var es = eventSource;
            // Shared by all opens. It starts empty, so a Closing or Closed state before any open
            // disposes nothing.
            IDisposable dispose = Disposable.Empty;
            var subject = new Subject<DateTime>();
            es.OnOpen += s =>
            {
                Action<DateTime> onNext = _ => { };
                // Each open starts a new Timeout subscription, and every comment or message resets
                // it. If nothing arrives within the timeout, the timeout is handed to the main
                // thread, which starts the reconnect.
                dispose = subject
                    .Timeout(request.HeartbeatTimeout.Value, Scheduler.ThreadPool)
                    .ObserveOnMainThread()
                    .Subscribe(onNext, _ =>
                    {
                        // Timeouts that arrive after play mode has stopped are ignored.
                        if (!Application.isPlaying)
                            return;
                        logger?.Warning?.Log(BuildLog("HeartbeatTimeout"));
                        ReOpen("heartbeat_timeout");
                    });
            };
            es.OnStateChanged += (_, _, newState) =>
            {
                // The watch stops when the source closes, with or without passing Closing (a failed
                // connection may go straight to Closed), so no stale timeout reconnects a later
                // connection.
                if (States.Closing == newState || States.Closed == newState)
                    dispose.Dispose();
            };
            // Comments count as heartbeats just as messages do.
            es.OnComment += (_, _) => { subject.OnNext(DateTime.UtcNow); };
            es.OnMessage += (_, _) => { subject.OnNext(DateTime.UtcNow); };
            return this;
        }

        private SseClient SetupReport()
        {
            var es = eventSource;
            es.OnOpen += _ => { GA.Report(GADesigns.ServerEventSubcribe, "true"); };
            es.OnClosed += _ => { GA.Report(GADesigns.ServerEventSubcribe, "false"); };
            return this;
        }

        private SseClient SetupTelemetry()
        {
            // Created before the first open, which is recorded as a first connect; ReOpen records
            // later connects as reconnects.
            _telemetry = new ConnTelemetryTracker("sse", url: request.Url, lib: "best-http");
            _telemetry.OnConnecting(isReconnect: false);

            var es = eventSource;
            es.OnOpen += _ =>
            {
                _telemetry.OnConnected();
            };
            es.OnMessage += (_, _) =>
            {
                _telemetry.OnMessageReceived();
            };
            es.OnError += (s, error) =>
            {
                // The failure type may be null, and the status code falls back to 0 when there is
                // no response.
                var failureType = ClassifyError(s, error);
                _telemetry.OnError(
                    s.InternalRequest?.Exception,
                    errorType: failureType,
                    statusCode: s.InternalRequest?.Response?.StatusCode ?? 0
                );
                App.uniReport.ReportStatisticsEvent("SSEException", s.Uri.Host, s.State.ToString(), failureType);
            };
            return this;
        }

        private SseClient SetupLog()
        {
            var es = eventSource;
            es.OnOpen += (s) =>
            {
                logger?.Info?.Log(BuildLog("OnOpen"));
            };
            es.OnClosed += (s) => { logger?.Info?.Log(BuildLog("OnClosed")); };
            es.OnMessage += (s, message) =>
            {
                logger?.Info?.Log(BuildLog($"{"OnMessage"}: {message}"));
            };
            es.OnStateChanged += (s, oldState, newState) =>
            {
                logger?.Info?.Log(BuildLog($"{"OnStateChanged"}: {oldState} => {newState}"));
            };
            es.OnError += (s, error) =>
            {
                logger?.Error?.Log(BuildLog($"{"OnError"}:{error} {es.InternalRequest?.Exception}"));
            };
            es.OnComment += (s, comment) =>
            {
                logger?.Info?.Log(BuildLog($"OnComment:{comment}"));
            };
            return this;
        }

        /// <summary>
        /// Maps an error to a short category, checked in this order. A missing event-stream content
        /// type gives "protocol"; no request gives "unknown". A finished request gives "5xx_error"
        /// for 503, "4xx_error" for 404 and "unknown" for 200; a timed-out one gives "timeout". An
        /// exception mentioning RST_STREAM or GOAWAY gives "protocol", and anything else gives
        /// null.
        /// </summary>
        private static string ClassifyError(EventSource eventSource, string error)
        {
            var request = eventSource.InternalRequest;

            // 协议错误：服务端没有返回事件流协议
            if (error != null
                && error.Contains("No Content-Type header with value 'text/event-stream' present"))
            {
                return "protocol";
            }

            if (request == null)
                return "unknown";

            // 请求先成功返回响应，再失败的 HTTP 错误
            if (request.State == HTTPRequestStates.Finished)
            {
                var code = request.Response.StatusCode;
                if (code >= 500) return "5xx_error";
                if (code >= 400) return "4xx_error";
                return "unknown";
            }

            // 请求超时
            if (request.State == HTTPRequestStates.TimedOut
                || request.State == HTTPRequestStates.ConnectionTimedOut)
            {
                return "timeout";
            }

            // 请求级异常
            if (request.Exception != null)
            {
                var msg = request.Exception.Message;
                if (msg.Contains("RST_STREAM") || msg.Contains("GOAWAY"))
                    return "protocol";
                return null;
            }

            return null;
        }

        private void ProcessMessage(EventSource es, Message msg)
        {
            messageProcessor?.Invoke(msg.Data);
        }

        private void ProcessError(EventSource es, string error)
        {
            exceptionProcessor?.Invoke(error, es.InternalRequest?.Exception);
        }

        /// <summary>
        /// Only Open is mapped here; other source states leave the client state as it is.
        /// </summary>
        private void OnStateChanged(EventSource es, States oldState, States newState)
        {
            if (newState == States.Open)
            {
                ConnectionState = SseConnectionState.Connected;
            }
        }

        /// <summary>
        /// Telemetry records the manual close first. Cancelling the token then ends pending ReOpen
        /// waits, and nulling cts makes any later ReOpen return immediately.
        /// </summary>
        public void Dispose()
        {
            _telemetry?.OnDisconnected("manual_close");
            cts?.Cancel();
            cts?.Dispose();
            eventSource?.Close();
            cts = null;
            eventSource = null;
            logger?.Info?.Log(BuildLog("Disposed"));
        }
    }

    internal static class SseClientExtensions
    {
        /// <summary>
        /// Observable.Create uses the returned client as the subscription's disposable, so
        /// disposing a subscription disposes the whole client. Subscribing also replaces any
        /// message processor set earlier.
        /// </summary>
        public static IObservable<string> ToObservable(this SseClient client)
        {
            return Observable.Create<string>(obs => client.SetMessageProcessor(obs.OnNext));
        }
    }
}
