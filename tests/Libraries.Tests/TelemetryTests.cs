/*
 * Runs TelemetryClient end to end on its StatsD and log transports. The tests cover aggregation
 * within a flush, global labels merged with per-call tags, and a failed batch saved to disk by one
 * client and sent by the next. They also cover retries that leave an exhausted batch buffered.
 * Options sets a large batch size and a long flush interval, so nothing ships until a test calls
 * FlushAsync. It also sets a 1 ms retry base delay, so retries cost almost no time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityTelemetry;
using UnityTelemetry.Log;
using UnityTelemetry.StatsD;
using Xunit;

namespace Libraries.Tests
{
    public class TelemetryTests
    {
        /// <summary>
        /// Without a persister, a batch that cannot be sent stays only in the client's memory, as
        /// the last test relies on.
        /// </summary>
        private static TelemetryOptions<T> Options<T>(ITelemetryTransport<T> transport, ITelemetryPersister<T> persister = null) =>
            new TelemetryOptions<T>
            {
                Transport = transport,
                Persister = persister,
                BatchSize = 100,
                FlushInterval = TimeSpan.FromMinutes(5),
                RetryBaseDelay = TimeSpan.FromMilliseconds(1),
            };

        [Fact]
        public async Task StatsdClientFlushesAggregatedBatchToUdpListener()
        {
            // Port 0 lets the system pick a free loopback port; the sender is pointed at whatever
            // port was bound.
            using var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var transport = new StatsdTransport(new StatsdTransportOptions
            {
                Sender = new UdpStatsdSender((IPEndPoint)listener.Client.LocalEndPoint),
                Prefix = "game",
            });
            using (var client = TelemetryClient<StatsdMetric>.Create(Options(transport)))
            {
                // Global labels are set through the live client's Options after Create and still
                // appear on every line sent by the next flush.
                client.Options.GlobalLabels = new Dictionary<string, string> { ["env"] = "test" };
                var tags = new Dictionary<string, string> { ["host"] = "a" };
                // Two increments with the same name and tags merge into one counter line with
                // value 2. The two gauges keep only the last value, 5.
                client.Increment("http_request_count", tags: tags);
                client.Increment("http_request_count", tags: tags);
                client.Gauge("players", 3);
                client.Gauge("players", 5);
                await client.FlushAsync();
            }

            // WaitAsync bounds the wait, so a lost datagram fails the test instead of hanging it.
            var received = await listener.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(10));
            var lines = Encoding.UTF8.GetString(received.Buffer).Split('\n');
            Assert.Contains("game.http_request_count:2|c|#env:test,host:a", lines);
            Assert.Contains("game.players:5|g|#env:test", lines);
            // Exactly two lines means both metrics share one datagram and that datagram has no
            // trailing newline.
            Assert.Equal(2, lines.Length);
        }

        [Fact]
        public async Task LogTransportWritesOneJsonLinePerEntry()
        {
            var sender = new CapturingSender();
            var json = new LitJsonProvider();
            using (var client = TelemetryClient<LogEntry>.Create(Options<LogEntry>(new LogTransport(new LogTransportOptions { Sender = sender, JsonProvider = json }))))
            {
                client.Options.GlobalLabels = new Dictionary<string, string> { ["app"] = "client", ["level"] = "ignored" };
                client.LogInfo("started");
                client.LogError("lost connection", new Dictionary<string, string> { ["server"] = "s1" });
                await client.FlushAsync();
            }

            // Both entries arrive in a single payload, one JSON object per line. Per-call fields
            // such as "server" become top-level keys next to level and message.
            var lines = Assert.Single(sender.Payloads).Split('\n').Select(json.Deserialize).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Equal(("info", "started", "client"), (lines[0]["level"], lines[0]["message"], lines[0]["app"]));
            Assert.Equal(("error", "lost connection", "s1"), (lines[1]["level"], lines[1]["message"], lines[1]["server"]));
        }

        [Fact]
        public async Task SegmentPersistedByOneClientIsSentByTheNext()
        {
            // A unique directory per run keeps segments from other runs out; the finally block
            // removes it even when an assert fails.
            var dir = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Every send the first client makes is refused, up to ten answers, so its batch is
                // written to disk as one .seg file instead of being lost.
                var refusing = new CapturingSender(Enumerable.Repeat(SendResult.NonRetryableFailure, 10).ToArray());
                using (var first = TelemetryClient<StatsdMetric>.Create(Options(new StatsdTransport(new StatsdTransportOptions { Sender = refusing }), new FileStatsdPersister(dir))))
                {
                    first.Increment("login", tags: new Dictionary<string, string> { ["via"] = "phone" });
                    await first.FlushAsync();
                }
                Assert.NotEmpty(refusing.Payloads);
                Assert.Single(Directory.GetFiles(dir, "*.seg"));

                var sender = new CapturingSender();
                // The second client records nothing itself; its flush sends the stored segment and
                // then deletes the file. No prefix is set, so the line starts with "login".
                using (var next = TelemetryClient<StatsdMetric>.Create(Options(new StatsdTransport(new StatsdTransportOptions { Sender = sender }), new FileStatsdPersister(dir))))
                {
                    await next.FlushAsync();
                }
                Assert.Equal("login:1|c|#via:phone", Assert.Single(sender.Payloads));
                Assert.Empty(Directory.GetFiles(dir, "*.seg"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public async Task FailingTransportIsRetriedAndAnExhaustedBatchStaysBuffered()
        {
            // MaxRetries = 1 gives two attempts per flush. The first flush uses two of the three
            // failures and keeps the batch. The second flush fails once and then succeeds. That
            // makes 4 identical payloads, so the batch was neither lost nor merged again.
            var sender = new CapturingSender(SendResult.RetryableFailure, SendResult.RetryableFailure, SendResult.RetryableFailure);
            var options = Options(new StatsdTransport(new StatsdTransportOptions { Sender = sender }));
            options.MaxRetries = 1;
            using var client = TelemetryClient<StatsdMetric>.Create(options);
            client.Increment("a");

            await client.FlushAsync();
            Assert.Equal(new[] { "a:1|c", "a:1|c" }, sender.Payloads);

            await client.FlushAsync();
            Assert.Equal(4, sender.Payloads.Count);
            Assert.All(sender.Payloads, p => Assert.Equal("a:1|c", p));
        }
    }
}
