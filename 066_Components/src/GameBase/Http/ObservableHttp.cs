/*
 * Wraps BestHTTP requests as UniRx observables that deliver the response body as text, optionally
 * parsed into a typed value. The Get, Post, Put and Json helpers all funnel into Create, which
 * turns a non-200 status into an error. Create in turn calls CreateHttp, which copies headers,
 * cookies and body onto the request through a configurator callback. The innermost CreateHttp
 * builds the request only when an observer subscribes, applies either the caller's or the default
 * timeouts, sends it through the network proxy and emits one response followed by completion.
 * Disposing the subscription silences later callbacks and aborts a request that has not finished.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using System.Threading;
using BestHTTP.Cookies;
using Nornerio.Protocol;
using Nornerio.Protocol.HTTP;
using UniRx;
using UnityEngine;
using System.Linq;
using BestHTTP;
using ViewComponents.Async;
using LitJson;

namespace GameBase.Http
{
    /// <summary>
    /// HTTP请求，封装网络访问操作
    /// 所有HTTP请求均为异步请求。
    /// </summary>
    public static class ObservableHttp
    {

        /// <summary>
        /// Content-Type and Accept pairs for JSON and EDN bodies; callers pass them as extra
        /// headers, and CreateJson attaches the JSON Content-Type by itself.
        /// </summary>
        public static readonly KeyValuePair<string, string> jsonContentHeader = new KeyValuePair<string, string>("Content-Type", "application/json");
        public static readonly KeyValuePair<string, string> jsonReturnHeader = new KeyValuePair<string, string>("Accept", "application/json");
        public static readonly KeyValuePair<string, string> ednContentHeader = new KeyValuePair<string, string>("Content-Type", "application/edn");
        public static readonly KeyValuePair<string, string> ednReturnHeader = new KeyValuePair<string, string>("Accept", "application/edn");

        /// <summary>
        /// CreateHttp uses this whenever a caller passes no timeout option, so every request gets
        /// both a connect timeout and a request timeout.
        /// </summary>
        static HttpTimeoutOption _defaultTimeoutOption = new HttpTimeoutOption(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(15));

        /// <summary>
        /// Builds a bearer token header with the token inserted as given, so token abc gives the
        /// pair Authorization: Bearer abc.
        /// </summary>
        public static KeyValuePair<string, string> GetAuthHeader(string token)
        {
            string val = string.Format("Bearer {0}", token);

            return new KeyValuePair<string, string>("Authorization", val);
        }

        /// <summary>
        /// Sends a GET request and returns the response body as text.
        /// </summary>
        /// <returns>The response body.</returns>
        /// <param name="url">URL.</param>
        /// <param name="not200Error">Not200 error.</param>
        /// <param name="headers">Request headers.</param>
        public static IObservable<string> Get(string url, bool not200Error = true, params KeyValuePair<string, string>[] headers)
        {
            // Passing null for the timeout option makes CreateHttp fall back to the shared default
            // timeouts.
            return Create(url, BestHTTP.HTTPMethods.Get, null, not200Error, headers, null, null);
        }

        /// <summary>
        /// 带请求头获得响应
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">请求路径</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        /// <param name="headers">请求头</param>
        public static IObservable<string> Get(string url, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] headers)
        {
            return Create(url, BestHTTP.HTTPMethods.Get, null, not200Error, headers, null, timeoutOption);
        }

        /// <summary>
        /// 没有请求正文，解析响应体为字符串
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<string> GetJson(string url, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            // The JSON helpers send only the JSON Content-Type header and take no caller headers;
            // this GET carries no body because a null string is passed.
            return CreateJson(url, BestHTTP.HTTPMethods.Get, null, not200Error, timeoutOption);
        }


        public static IObservable<T> GetJson<T>(string url, Func<string, T> parser, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] cookies)
        {
            // The parser runs on the text inside Select, so an exception it throws ends the stream
            // through OnError instead of escaping to the caller.
            return CreateJson(url, BestHTTP.HTTPMethods.Get, null, not200Error, timeoutOption, cookies).Select(parser);
        }

        /// <summary>
        /// 发送一个字符串
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="str">资料字符串</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        public static IObservable<string> Post(string url, string str, bool not200Error = true, params KeyValuePair<string, string>[] headers)
        {
            // Strings are encoded as UTF-8 here, while the JSON helpers encode through
            // SysImport.getDefaultEncoding().
            return Post(url, Encoding.UTF8.GetBytes(str), not200Error, headers);
        }

        /// <summary>
        /// 发送一个字符串
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="str">资料字符串</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<string> Post(string url, string str, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] headers)
        {
            return Post(url, Encoding.UTF8.GetBytes(str), not200Error, timeoutOption, headers);
        }

        /// <summary>
        /// 发送一个阵列
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="data">资料阵列</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        public static IObservable<string> Post(string url, byte[] data, bool not200Error = true, params KeyValuePair<string, string>[] headers)
        {
            // A null data array leaves the request without a body.
            return Create(url, BestHTTP.HTTPMethods.Post, data, not200Error, headers);
        }

        /// <summary>
        /// Posts the specified data and not200Error.
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="data">资料阵列</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<string> Post(string url, byte[] data, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] headers)
        {
            return Create(url, BestHTTP.HTTPMethods.Post, data, not200Error, headers, null, timeoutOption);
        }

        public static IObservable<string> PostJson(string url, string jsonData, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            return CreateJson(url, BestHTTP.HTTPMethods.Post, jsonData, not200Error, timeoutOption);
        }

        public static IObservable<T> PostJson<T>(string url, string jsonData, Func<string, T> parser, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            return CreateJson(url, BestHTTP.HTTPMethods.Post, jsonData, not200Error, timeoutOption).Select(parser);
        }

        public static IObservable<T> PostJson<T>(string url, Dictionary<string, object> kvsToJson, Func<string, T> parser, bool not200Error = true, params KeyValuePair<string, string>[] cookies)
        {
            // The cast to HttpTimeoutOption makes the call bind to the overload that takes a
            // timeout option, which then uses the default timeouts.
            return PostJson(url, kvsToJson, parser, not200Error, (HttpTimeoutOption)null, cookies);
        }


        public static IObservable<T> PostJson<T>(string url, Dictionary<string, object> kvsToJson, Func<string, T> parser, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] cookies)
        {
            // A null dictionary produces a null body, which CreateJson sends as a request without
            // data; otherwise LitJson serializes the entries to a JSON object string.
            string jsonData = kvsToJson == null ? null : JsonMapper.ToJson(kvsToJson);
            return CreateJson(url, BestHTTP.HTTPMethods.Post, jsonData, not200Error, timeoutOption, cookies).Select(parser);
        }

        /// <summary>
        /// 发行资料阵列和有响应内容
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="data">资料阵列</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        public static IObservable<string> Put(string url, byte[] data, bool not200Error = true, params KeyValuePair<string, string>[] headers)
        {
            return Create(url, BestHTTP.HTTPMethods.Put, data, not200Error, headers);
        }

        /// <summary>
        /// 发行资料阵列和有响应内容
        /// </summary>
        /// <returns>回传内容(字符串)</returns>
        /// <param name="url">路径</param>
        /// <param name="data">资料阵列</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<string> Put(string url, byte[] data, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] headers)
        {
            return Create(url, BestHTTP.HTTPMethods.Put, data, not200Error, headers, null, timeoutOption);
        }

        public static IObservable<string> PutJson(string url, string jsonData, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            return CreateJson(url, BestHTTP.HTTPMethods.Put, jsonData, not200Error, timeoutOption);
        }

        public static IObservable<T> PutJson<T>(string url, string jsonData, Func<string, T> parser, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            return CreateJson(url, BestHTTP.HTTPMethods.Put, jsonData, not200Error, timeoutOption).Select(parser);
        }

        /// <summary>
        /// Concatenates host, path and query without adding separators, so host and path must
        /// already carry their slashes. Only values are escaped; keys are written as given. With
        /// two entries a=1 and b=2 enumerated in that order, the loop writes ?a=1&amp;b=2&amp; and
        /// the length cut drops the final ampersand, giving host + path + ?a=1&amp;b=2. A null or
        /// empty dictionary adds no question mark at all.
        /// </summary>
        public static string BuildUrl(string host, string path, Dictionary<string, string> querys = null)
        {
            string query = string.Empty;
            if (querys != null && querys.Count > 0)
            {
                var sb = new StringBuilder();
                sb.Append("?");
                foreach (var q in querys)
                {
                    sb.AppendFormat("{0}={1}&", q.Key, WWW.EscapeURL(q.Value));
                }
                sb.Length -= 1;
                query = sb.ToString();
            }
            return string.Format("{0}{1}{2}", host, path, query);

        }

        /// <summary>
        /// 创建HTTP请求(返回string)
        /// </summary>
        /// <param name="url">要访问的路径</param>
        /// <param name="method">访问的方式代码</param>
        /// <param name="data">资料阵列</param>
        /// <param name="headers">别称/值</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        public static IObservable<string> Create(string url, HTTPMethods method, byte[] data = null, bool not200Error = true,
            KeyValuePair<string, string>[] headers = null, KeyValuePair<string, string>[] cookies = null, HttpTimeoutOption timeoutOption = null)
        {

            // With not200Error true, any status other than exactly 200 is thrown inside Select and
            // reaches subscribers as OnError carrying the status code and raw body, and this
            // includes other 2xx codes. With not200Error false, every response is returned as text
            // whatever its status.
            return CreateHttp(url, method, data, headers, cookies, timeoutOption).Select(resp =>
            {
                if (not200Error && resp.StatusCode != 200)
                {
                    throw new Nornerio.Protocol.ResponseProtocol.ResponseValidationFailedException(new HttpResponse(resp.StatusCode, resp.Data));
                }
                else
                {
                    return resp.DataAsText;
                }

            });
        }

        /// <summary>
        /// 创建HTTP请求(返回string)
        /// </summary>
        /// <param name="url">要访问的路径</param>
        /// <param name="method">访问的方式代码</param>
        /// <param name="jsonStr">JSON字符串</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        /// <param name="cookies">Cookie名称/值</param>
        public static IObservable<string> CreateJson(string url, HTTPMethods method, string jsonStr, bool not200Error = true, HttpTimeoutOption timeoutOption = null, params KeyValuePair<string, string>[] cookies)
        {

            // A null or empty string sends no body. The headers array is built fresh on each call
            // and holds only the JSON Content-Type.
            var data = string.IsNullOrEmpty(jsonStr) ? null : SysImport.getDefaultEncoding().GetBytes(jsonStr);
            return Create(url, method, data, not200Error, new KeyValuePair<string, string>[] { jsonContentHeader }, cookies, timeoutOption);
        }

        /// <summary>
        /// 创建HTTP请求(返回解析后的结果)
        /// </summary>
        /// <param name="url">要访问的路径</param>
        /// <param name="method">访问的方式代码</param>
        /// <param name="data">JSON字符串</param>
        /// <param name="parser">响应解析函数</param>
        /// <param name="not200Error">否有200响应是一个错误</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<T> CreateJson<T>(string url, HTTPMethods method, string data, Func<string, T> parser, bool not200Error = true, HttpTimeoutOption timeoutOption = null)
        {
            // This overload passes no cookies, unlike GetJson<T> and the dictionary PostJson<T>.
            return CreateJson(url, method, data, not200Error, timeoutOption).Select(parser);
        }


        /// <summary>
        /// 建立一个HTTP请求
        /// </summary>
        /// <returns>HTTP响应</returns>
        /// <param name="url">要访问的路径</param>
        /// <param name="method">访问的方式代码</param>
        /// <param name="data">资料阵列</param>
        /// <param name="headers">别称/值</param>
        /// <param name="cookies">Cookie名称/值</param>
        /// <param name="timeoutOption">超时选项</param>
        public static IObservable<HTTPResponse> CreateHttp(string url, HTTPMethods method, byte[] data = null, KeyValuePair<string, string>[] headers = null, KeyValuePair<string, string>[] cookies = null, HttpTimeoutOption timeoutOption = null)
        {
            // The callback runs when an observer subscribes, after the request object exists and
            // before the timeouts are applied.
            return CreateHttp((HTTPRequest request) =>
            {
                if (headers != null)
                {
                    headers.ForEach((kv) => request.AddHeader(kv.Key, kv.Value));
                }

                if (!cookies.IsNullOrEmpty())
                {
                    // Explicit cookies go into the request's own cookie list, and IsCookiesEnabled
                    // is turned off only in that case; without cookies the flag keeps the
                    // request's default.
                    cookies.ForEach((kv) => request.Cookies.Add(new Cookie(kv.Key, kv.Value)));
                    request.IsCookiesEnabled = false;
                }

                if (data != null)
                {
                    request.RawData = data;
                }

            }, url, method, timeoutOption);
        }

        public static IObservable<HTTPResponse> CreateHttp(Action<HTTPRequest> reqAction, string url, HTTPMethods method, HttpTimeoutOption timeoutOption = null)
        {
            // Observable.Create makes this cold: nothing is sent until subscription, and each
            // subscription builds and sends its own request.
            return Observable.Create<HTTPResponse>((observer) =>
            {
                bool disposed = false;

                Uri uri = null;
                try
                {
                    // An unparsable URL is reported through OnError with the Uri exception as
                    // inner exception, and no request is created or sent.
                    uri = new Uri(url);
                }
                catch (Exception ex)
                {
                    observer.OnError(new Exception("HTTP错误：创建Uri对象失败", ex));
                    return UniRx.Disposable.Empty;
                }

                var request = new HTTPRequest(uri, method);

                if (reqAction != null)
                {
                    reqAction(request);
                }

                // Timeouts are assigned after reqAction has run, so any timeout the callback sets
                // is overwritten by the option or the default.
                var nowOption = timeoutOption == null ? _defaultTimeoutOption : timeoutOption;
                request.ConnectTimeout = nowOption.connectTimeout;
                request.Timeout = nowOption.timeout;

                // The continuation maps the task outcome onto the observer. A fault becomes
                // OnError with the task's exception, a cancellation completes with no value, and
                // success emits the single response and then completes.
                Components.Network.BestHttpProxy.RequestAsync(request, true).ContinueWithUnityContext(t => {
                    // Once the subscription has been disposed the outcome is dropped, so observers
                    // get no notification after disposing.
                    if (disposed) {
                        return;
                    }
                    if (t.IsFaulted) {
                        observer.OnError(t.Exception);
                    } else if (t.IsCanceled) {
                        observer.OnCompleted();
                    } else {
                        observer.OnNext(t.Result);
                        observer.OnCompleted();
                    }
                });

                return UniRx.Disposable.Create(() =>
                {
                    disposed = true;
                    // Request states ordered before Finished mean the request is still queued or
                    // in progress, so only those requests are aborted; finished or failed ones are
                    // left alone.
                    if (request.State < HTTPRequestStates.Finished)
                        request.Abort();
                });
            });
        }

        /// <summary>
        /// 立即訂閱並執行IObservable，捨棄回傳結果。
        /// (適用於不關心結果的HTTP請求)
        /// </summary>
        /// <param name="observable">IObservable介面(HTTP取得參照)</param>
        /// <typeparam name="T">捨棄的物件類型</typeparam>
        public static void ForceRun<T>(this IObservable<T> observable)
        {
            // Publish().Connect() subscribes to the source at once with no observer attached,
            // which starts the request. Values are discarded, and because the connection
            // disposable is dropped, the request cannot be aborted through it.
            observable.Publish().Connect();
        }

        /// <summary>
        /// 拥有超时时间(秒)的IObservable
        /// </summary>
        public static IObservable<T> Timeout<T>(this IObservable<T> observable, float timeoutSec)
        {
            // The seconds become a TimeSpan so the call binds to UniRx's TimeSpan overload rather
            // than back to this method; the result errors if the source stays silent longer than
            // that span.
            return observable.Timeout(TimeSpan.FromSeconds(timeoutSec));
        }
    }
}
