/*
 * Measures one HTTP request from creation to Finish and reports a request count, and for completed
 * requests a latency, to App.uniReport.Telemetry. Finish turns the final state and status code
 * into a result label. Any non-success result also produces a warning log carrying the URL and
 * error type, and aborted requests report nothing.
 */
using System;
using System.Diagnostics;
using Components.UniReport;
using Components.UniReport.Reporter;

namespace Components.NetWork
{
    /// <summary>
    /// HTTP 底层通讯数据采集
    /// 封装 http_request_count / http_request_latency 两个 HTTP 请求指标的上报逻辑，
    /// 供具体 HTTP 客户端在请求结束后统一调用
    /// </summary>
    public class HttpRequestTracker
    {
        private readonly Uri _uri;
        private readonly string _method;
        private readonly string _lib;
        private readonly long _startTicks;

        public HttpRequestTracker(Uri uri, string method, string lib)
        {
            _uri = uri;
            _method = method;
            _lib = lib;
            // The clock starts at construction, so callers create the tracker just before sending.
            _startTicks = Stopwatch.GetTimestamp();
        }

        /// <summary>请求结束时调用；被取消的请求不上报，仅正常完成的请求记录耗时</summary>
        public void Finish(HttpFinishState state, string httpVersion, int statusCode = 0, Exception exception = null)
        {
            try
            {
                if (state == HttpFinishState.Aborted) return;
                var telemetry = App.uniReport.Telemetry;
                if (telemetry == null) return;

                // Classification depends on both state and code; a completed request with 503 is
                // "server_error", while a timed-out one is labeled by its timeout kind whatever
                // the code.
                var result = ClassifyResult(state, statusCode);
                var labels = new[]
                {
                    ("host", _uri.Host),
                    ("method", _method),
                    ("comm_lib", _lib),
                    ("http_version", httpVersion),
                    ("result", result),
                    ("status_code", statusCode > 0 ? statusCode.ToString() : ""),
                };
                telemetry.Increment("http_request_count", labels);

                // Latency is recorded for every completed request, including 4xx and 5xx, but
                // never for timeouts or errors.
                if (state == HttpFinishState.Completed)
                {
                    var latency = (Stopwatch.GetTimestamp() - _startTicks) * 1000.0 / Stopwatch.Frequency;
                    telemetry.Timing("http_request_latency", latency, labels);
                }

                if (result != "success")
                {
                    var errorLabels = labels.With(
                        ("url", _uri.ToString()),
                        ("error_type", result)
                    );
                    if (exception != null)
                    {
                        // With an exception the warning carries it; otherwise the message names
                        // the result, e.g. "HTTP ERROR: connect_timeout".
                        telemetry.Log(UnityTelemetry.Log.LogLevel.Warning, exception, errorLabels);
                    }
                    else
                    {
                        telemetry.Log(UnityTelemetry.Log.LogLevel.Warning, "HTTP ERROR: " + result, errorLabels);
                    }
                }
            }
            catch (Exception x)
            {
                DebugWrapper.LogError("#HttpRequestTracker# error: " + x.Message);
            }
        }

        private static string ClassifyResult(HttpFinishState state, int statusCode)
        {
            switch (state)
            {
                case HttpFinishState.Completed:
                    // Completed with no status code counts as no_response; 2xx counts as success,
                    // 4xx as client_error, and every other code as server_error.
                    if (statusCode <= 0) return "no_response";
                    if (statusCode >= 200 && statusCode < 300) return "success";
                    if (statusCode >= 400 && statusCode < 500) return "client_error";
                    return "server_error";
                case HttpFinishState.ConnectTimeout:
                    return "connect_timeout";
                case HttpFinishState.RequestTimeout:
                    return "request_timeout";
                default:
                    return "unknown_error";
            }
        }
    }
}
