/*
 * Provides the test doubles used by the Libraries tests. There is a sender that ships StatsD
 * payloads as real UDP datagrams, and a sender for both log and StatsD transports that records
 * payloads and plays back scripted results. There is also a LitJson-based JSON provider for log
 * lines, and a CoreData parser that only creates the type it is asked for.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using Nornerio.CoreData.Pattern.Extends;
using UnityTelemetry;
using UnityTelemetry.Log;
using UnityTelemetry.StatsD;

namespace Libraries.Tests
{
    /// <summary>Ships StatsD payloads as UDP datagrams (the checkout has no UDP sender).</summary>
    internal sealed class UdpStatsdSender : IStatsdSender
    {
        /// <summary>
        /// One client is reused for every send and is released only through Dispose.
        /// </summary>
        private readonly UdpClient _udp = new UdpClient();
        private readonly IPEndPoint _target;
        public UdpStatsdSender(IPEndPoint target) { _target = target; }

        /// <summary>
        /// Sends the slice from offset of the given length as one datagram; Success only means the
        /// send finished, not that anything received it.
        /// </summary>
        public async Task<SendResult> SendAsync(byte[] data, int offset, int length, CancellationToken cancellationToken)
        {
            await _udp.SendAsync(new ReadOnlyMemory<byte>(data, offset, length), _target, cancellationToken);
            return SendResult.Success;
        }

        public void Dispose() => _udp.Dispose();
    }

    /// <summary>Keeps every payload it is handed; answers from a queue of results, then Success.</summary>
    internal sealed class CapturingSender : ILogSender, IStatsdSender
    {
        /// <summary>
        /// The lock serialises adds from concurrent sends; tests read the list after the flush has
        /// completed.
        /// </summary>
        public readonly List<string> Payloads = new List<string>();
        private readonly Queue<SendResult> _results;
        /// <summary>
        /// Each send takes the next scripted result; once the queue is empty, every send succeeds.
        /// So three RetryableFailure answers fail sends one to three and let the fourth through.
        /// </summary>
        public CapturingSender(params SendResult[] results) { _results = new Queue<SendResult>(results); }

        public Task<SendResult> SendAsync(byte[] data, int offset, int length, CancellationToken cancellationToken)
        {
            // Payloads are decoded as UTF-8, so tests compare whole lines as text.
            lock (Payloads) Payloads.Add(Encoding.UTF8.GetString(data, offset, length));
            return Task.FromResult(_results.Count > 0 ? _results.Dequeue() : SendResult.Success);
        }

        public void Dispose() { }
    }

    /// <summary>Log fields as a flat JSON object, through LitJson.</summary>
    internal sealed class LitJsonProvider : IJsonProvider
    {
        /// <summary>
        /// Copies the read-only view into a Dictionary before serialising it. Deserialize expects
        /// the same flat object of string values back.
        /// </summary>
        public string Serialize(IReadOnlyDictionary<string, string> fields) => JsonMapper.ToJson(new Dictionary<string, string>(fields));
        public IReadOnlyDictionary<string, string> Deserialize(string json) => JsonMapper.ToObject<Dictionary<string, string>>(json);
    }

    /// <summary>Answers ParseWithType with a fresh instance of the type it is asked for.</summary>
    internal sealed class TypeOnlyJsonParser : IJsonParser
    {
        /// <summary>
        /// Ignores the JSON and needs a public parameterless constructor on the type. Every other
        /// member throws, so any parser path that relies on them fails the test loudly.
        /// </summary>
        public object ParseWithType(JsonData jsonData, Type type) => Activator.CreateInstance(type);
        public bool TryParse<T>(JsonData jsonData, out T ret) => throw new NotSupportedException();
        public T Parse<T>(JsonData jsonData) => throw new NotSupportedException();
        public T Parse<T>(string str) => throw new NotSupportedException();
        public bool TryParse<T>(string str, out T ret) => throw new NotSupportedException();
        public bool TryToJson<T>(T ret, out string str) => throw new NotSupportedException();
    }
}
