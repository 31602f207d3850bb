/*
 * Offers a UnityEngine.WWW-like object backed by a BestHTTP request that is sent as soon as the
 * object is constructed. The completion callback stores the response, fills error on failure and
 * sets isDone. The accessors read from that stored response and use fallbacks until it arrives.
 * The object is also an enumerator, so a coroutine can yield it and wait while the wrapped
 * request's MoveNext reports it is still running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using UnityEngine;

namespace GameBase.Http
{
    public class WWW : IEnumerator<WWW>, IDisposable
    {
        /// <summary>
        /// Supplying data switches the request to POST; otherwise the request keeps its
        /// constructor's default method. A Cookie entry in the headers turns off IsCookiesEnabled
        /// on the request.
        /// </summary>
        public WWW(string url, byte[] data = null, Dictionary<string, string> header = null)
        {
            _request = new HTTPRequest(new Uri(url));
            if (data != null)
            {
                _request.MethodType = BestHTTP.HTTPMethods.Post;
                _request.RawData = data;
            }
            if (header != null)
            {
                header.ForEach(h => _request.SetHeader(h.Key, h.Value));

                string cookieStr = null;
                if (header.TryGetValue("Cookie", out cookieStr))
                {
                    _request.IsCookiesEnabled = false;
                }
            }

            Components.Network.BestHttpProxy.Send(_request, this.Callback, true);
            isDone = false;
        }

        public int StatusCode
        {
            get
            {
                // Returns -1 until the callback has stored a response, and also when the request
                // failed without one.
                if (_response == null)
                {
                    return -1;
                }
                return _response.StatusCode;
            }
        }

        public string url
        {
            get
            {
                return _request.Uri.ToString();
            }
        }

        public byte[] bytes
        {
            get
            {
                if (_response == null)
                {
                    return null;
                }
                return _response.Data;
            }
        }

        public string text
        {
            get
            {
                if (_response == null)
                {
                    return string.Empty;
                }
                return _response.DataAsText;
            }
        }

        public bool isDone { get; private set; }
        public string error;


        private Dictionary<string, string> m_cacheRespHeaders;
        public Dictionary<string, string> responseHeaders
        {
            get
            {
                if (_response == null || _response.Headers == null)
                {
                    return null;
                }

                if (m_cacheRespHeaders == null)
                {
                    // Built once on first access and reused afterwards. Repeated header values are
                    // joined with commas and keys compare case-insensitively, so
                    // responseHeaders["content-type"] finds Content-Type.
                    m_cacheRespHeaders = _response.Headers.ToDictionary(kv => kv.Key, kv => string.Join(",", kv.Value.ToArray()), StringComparer.OrdinalIgnoreCase);
                }

                return m_cacheRespHeaders;
            }
        }

        public Texture2D texture
        {
            get
            {
                if (_response == null)
                {
                    return null;
                }
                return _response.DataAsTexture2D;
            }
        }

        public static string EscapeURL(string url)
        {
            return UnityEngine.WWW.EscapeURL(url);
        }

        public WWW Current
        {
            get
            {
                return this;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                // The non-generic Current is null, so a Unity coroutine iterating this object
                // waits one frame per step.
                return null;
            }
        }

        public void Dispose()
        {
            _request.Dispose();
            if (_response != null)
            {
                _response.Dispose();
            }
        }

        public bool MoveNext()
        {
            return _request.MoveNext();
        }

        public void Reset()
        {
            _request.Reset();
        }

        /// <summary>
        /// The checks run in order. A request state past Finished sets the exception message, or
        /// unknown error if there is none. Otherwise an unsuccessful response gives its status and
        /// message, for example 404 Not Found. Otherwise a missing response gives no response. On
        /// success error stays unset. The response is stored even on failure, and isDone is set
        /// last.
        /// </summary>
        private void Callback(HTTPRequest request, HTTPResponse response)
        {
            if (request.State > HTTPRequestStates.Finished)
            {
                error = request.Exception != null ? request.Exception.Message : "unknown error";
            }
            else if (response != null && !response.IsSuccess)
            {
                error = string.Format("{0} {1}", response.StatusCode, response.Message);
            }
            else if (response == null)
            {
                error = "no response";
            }

            _response = response;
            isDone = true;
        }

        private HTTPRequest _request;
        private HTTPResponse _response;
    }
}
