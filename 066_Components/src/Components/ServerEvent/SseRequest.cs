/*
 * Holds settings for a server-sent-events request: endpoint, method, headers, compression,
 * heartbeat and reconnect backoff.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BestHTTP;
using UnityEngine;

namespace Components.ServerEvent
{
    public class SseRequest
    {
        /// <summary>
        /// Each retry doubles the delay, clamped to 1–32: 1, 2, 4 … 32.
        /// </summary>
        public Func<float, float> ReconnectDelayIncFn = t => Mathf.Clamp(t * 2, 1f, 32f);
        public bool CompressResponse = true;

        /**
         * default 2: POST
         */
        public HTTPMethods Method = HTTPMethods.Post;
        public float ReconnectDelayInit = 1f;
        public TimeSpan? HeartbeatTimeout;
        public string Url;
        public Func<Task<KeyValuePair<string, string>[]>> RequestHeadersBuilder;
    }
}
