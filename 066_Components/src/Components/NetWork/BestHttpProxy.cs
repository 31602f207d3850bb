/*
 * Sends requests through the BestHTTP library and adapts them to the protocol layer's
 * IHttpRequest/IHttpResponse types. An outgoing request is converted to an HTTPRequest with its
 * method, body, headers, cookies and timeouts. It is then sent through Send, which wraps the
 * caller's callback so an optional HttpRequestTracker reports the outcome first. Invoke turns the
 * final request state into the result, cancellation or exception of a TaskCompletionSource. The
 * public entry points either send directly or go through a shared static throttle, and they
 * convert the BestHTTP response back to IHttpResponse.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BestHTTP;
using BestHTTP.Cookies;
using Components.NetWork;
using Nornerio.Protocol.HTTP;
using Cookie = BestHTTP.Cookies.Cookie;
using HttpMethod = Nornerio.Protocol.HTTP.HttpMethod;
using HttpResponse = Nornerio.Protocol.HTTP.HttpResponse;
using IHttpRequest = Nornerio.Protocol.HTTP.IHttpRequest;
using IHttpResponse = Nornerio.Protocol.HTTP.IHttpResponse;
using NetworkError = Nornerio.Protocol.HTTP.NetworkError;
using NetworkException = Nornerio.Protocol.HTTP.NetworkException;

namespace Components.Network
{
    public static class BestHttpProxy
    {
        /// <summary>
        /// Reported as the comm_lib label of every HttpRequestTracker this class creates.
        /// </summary>
        private const string Lib = "best-http";
        
        /// <summary>
        /// Only GET, PUT and POST are mapped; any other method throws NotSupportedException before
        /// a request is built.
        /// </summary>
        static HTTPMethods Convert(HttpMethod httpMethod)
        {
            switch (httpMethod)
            {
                case HttpMethod.GET:
                    return HTTPMethods.Get;
                case HttpMethod.PUT:
                    return HTTPMethods.Put;
                case HttpMethod.POST:
                    return HTTPMethods.Post;
                default:
                    throw new NotSupportedException(
                        $"Not Support Method:{httpMethod}"
                    );
            }
        }
        
        static HTTPRequest ToHTTPRequest(this IHttpRequest req)
        {
            // The body is passed as raw bytes, and the method conversion can throw here for
            // unsupported methods.
            var request = new HTTPRequest(req.Uri, Convert(req.Method))
            {
                RawData = req.Data
            };
            var headers = req.Headers;
            var cookies = req.Cookies;

            if (headers != null)
            {
                headers.ForEach(h => request.AddHeader(h.Key, h.Value));
            }

            if (cookies != null)
            {
                cookies.ForEach(kv => request.Cookies.Add(new Cookie(kv.Key, kv.Value)));
            }

            request.IsCookiesEnabled = cookies == null;
            // A request with no timeout option falls back to ShortTimeout, whose two values are
            // both 3 seconds.
            var timeoutOption = req.TimeoutOption ?? CommMiddleware.ShortTimeout;
            request.ConnectTimeout = timeoutOption.connectTimeout;
            request.Timeout = timeoutOption.timeout;
            return request;
        }

        static IHttpResponse ToIHttpResponse(this HTTPResponse resp)
        {
            // Only the status code and body bytes are carried over; response headers are not
            // copied.
            return new 
                HttpResponse(resp.StatusCode, resp.Data);
        }

        /// <summary>
        /// Sends a BestHTTP request and calls the callback once it ends; with tracked set, the
        /// outcome is also reported to telemetry.
        /// </summary>
        public static void Send(HTTPRequest request
            , OnRequestFinishedDelegate callback, bool tracked = true)
        {
            // The tracker is created before Send, so its start time covers connecting and waiting;
            // the method is lowercased, e.g. "get".
            var tracker = tracked
                ? new HttpRequestTracker(
                    request.Uri, request.MethodType.ToString().ToLowerInvariant(), Lib)
                : null;
            request.Callback = (originalRequest, response) =>
            {
                // With no response, as after a timeout, the version label is empty and the status
                // code reported is 0; otherwise the version reads like "1.1".
                var httpVersion = response != null
                    ? $"{response.VersionMajor}.{response.VersionMinor}"
                    : "";
                // Telemetry is recorded before the caller's callback runs, so an exception thrown
                // by the callback does not skip the report.
                tracker?.Finish(
                    MapState(originalRequest.State), httpVersion,
                    response?.StatusCode ?? 0, originalRequest.Exception);
                callback.Invoke(originalRequest, response);
            };
            request.Send();
        }

        // BestHTTP 请求状态映射为上报用的结束状态
        static HttpFinishState MapState(HTTPRequestStates state)
        {
            switch (state)
            {
                case HTTPRequestStates.Finished:       return HttpFinishState.Completed;
                case HTTPRequestStates.Aborted:        return HttpFinishState.Aborted;
                case HTTPRequestStates.ConnectionTimedOut: return HttpFinishState.ConnectTimeout;
                case HTTPRequestStates.TimedOut:       return HttpFinishState.RequestTimeout;
                default:                               return HttpFinishState.Error;
            }
        }

        /// <summary>
        /// Completes the given TaskCompletionSource from the request's final state. Finished yields
        /// the response, Aborted cancels the task, and the two timeout states become
        /// NetworkException values with the matching NetworkError. Any other state fails with the
        /// request's own exception, or with a generic one that names the state.
        /// </summary>
        static Task<HTTPResponse> Invoke
        (this HTTPRequest request, TaskCompletionSource<HTTPResponse> task
            , CancellationToken cancellationToken, bool tracked = true)
        {
            Send(request, (originalRequest, response) =>
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                switch (originalRequest.State)
                {
                    case HTTPRequestStates.Finished:
                        try
                        {
                            task.SetResult(response);
                        }
                        catch (Exception e)
                        {
                            task.SetException(e);
                        }
                        break;
                    case HTTPRequestStates.Aborted:
                        task.SetCanceled();
                        return;
                    case HTTPRequestStates.ConnectionTimedOut:
                        task.SetException(new NetworkException(NetworkError.ConnectTimeout, "HTTP连接超时"));
                        return;
                    case HTTPRequestStates.TimedOut:
                        task.SetException(new NetworkException(NetworkError.RequestTimeout, "HTTP请求超时"));
                        return;
                    default:
                        task.SetException(originalRequest.Exception ?? 
                                          new Exception($"Unknown Error, state:{originalRequest.State}"));
                        break;
                }
            }, tracked);
            return task.Task;
        }

        /// <summary>
        /// One throttle instance is shared by every call to RequestWithThrottleEnabled. Its invoker
        /// converts the protocol request, starts it through Invoke and returns the BestHTTP request
        /// object.
        /// </summary>
        private static readonly HttpRequestThrottle _httpRequestThrottle= new HttpRequestThrottle()
        {
            throwInMs = 1000,
            replaceInMs = 2000,
            invoker = (r, t, c)  =>
            {
                var request = r.ToHTTPRequest();
                Invoke(request, t, c);
                return request;
            },
            eventLogger = acts =>GA.Report(acts),
        };
        /// <summary>
        /// If the inner task faulted or was canceled, reading t.Result throws, so the returned task
        /// faults with an AggregateException that wraps the original error.
        /// </summary>
        public static Task<IHttpResponse> RequestDelegate(IHttpRequest req)
        {
            return RequestAsync(ToHTTPRequest(req)).ContinueWith(t => ToIHttpResponse(t.Result));
        }
        
        public static Task<IHttpResponse> RequestWithThrottleEnabled(IHttpRequest req)
        {
            return _httpRequestThrottle.In(req).ContinueWith(t => ToIHttpResponse(t.Result));
        }

        public static Task<HTTPResponse> RequestAsync(this HTTPRequest request, bool tracked = true)
        {
            // RunContinuationsAsynchronously keeps awaiting code from running inline on the thread
            // that completes the task inside the BestHTTP callback.
            return Invoke(request, new TaskCompletionSource<HTTPResponse>(TaskCreationOptions.RunContinuationsAsynchronously), CancellationToken.None, tracked);
        }
    }
}
