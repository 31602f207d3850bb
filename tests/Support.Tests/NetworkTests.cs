/*
 * Exercises the app's HTTP layer against a real loopback HttpListener. The Server keeps every
 * request with its decoded body and gives each a global hit number. A test-set Reply function
 * chooses the status and body, and a Gate can hold all answers so that requests stay in flight.
 * Tests call the app's request types and the throttled proxy, then check both what reached the
 * server and what came back. The failure tests need no server: they map exceptions to user
 * messages, retry counts and reports on App.Topics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.ExceptionTrack;
using Components.Network;
using Components.SensitiveWords;
using Components.Topic.ActionTopic;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.Protocol.API.Auth;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.ResponseProtocol;
using Xunit;
using Zalnotia;

namespace Support.Tests
{
    /// <summary>
    /// The app's HTTP path: a request goes out as the app builds it, its answer is validated and parsed as the
    /// request's accept type says, identical requests are merged by the throttle, and failures are told to the user.
    /// </summary>
    [Collection("Unity engine")]
    public class NetworkTests
    {
        /// <summary>A local server: keeps each request and answers with Reply(path, hit number), once Gate is open.</summary>
        sealed class Server : IDisposable
        {
            readonly HttpListener _listener = new();
            public readonly List<(string path, string method, WebHeaderCollection headers, string body)> Seen = new();
            public readonly string Root;
            /// <summary>
            /// By default every path gets a 200 with an empty body.
            /// </summary>
            public Func<string, int, (int, string)> Reply = (p, n) => (200, "");
            /// <summary>
            /// Starts open; Reset holds every answer until Set, up to 10 seconds each.
            /// </summary>
            public readonly ManualResetEventSlim Gate = new(true);
            public Server()
            {
                // Binding port 0 makes the OS pick a free port; the probe is stopped so
                // HttpListener can take that port for its prefix.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
                probe.Stop();
                _listener.Prefixes.Add(Root);
                _listener.Start();
                // Each request is answered on its own task, so one held at the Gate does not block
                // the next. After Close, GetContext throws and the loop ends quietly.
                new Thread(() => { try { while (true) { var c = _listener.GetContext(); Task.Run(() => Answer(c)); } } catch (Exception) { } }) { IsBackground = true }.Start();
            }
            void Answer(HttpListenerContext c)
            {
                try
                {
                    Stream input = c.Request.InputStream;
                    // Gzipped bodies are unpacked, so Seen always holds the plain text.
                    if (c.Request.Headers["Content-Encoding"] == "gzip") input = new GZipStream(input, CompressionMode.Decompress);
                    var body = new StreamReader(input).ReadToEnd();
                    int hit;
                    // The hit number counts requests to all paths, taken under the same lock as
                    // the add: in the throttle test /b is hit 2 because /a came first.
                    lock (Seen) { Seen.Add((c.Request.Url!.AbsolutePath, c.Request.HttpMethod, (WebHeaderCollection)c.Request.Headers, body)); hit = Seen.Count; }
                    Gate.Wait(10000);
                    var (status, text) = Reply(c.Request.Url.AbsolutePath, hit);
                    c.Response.StatusCode = status;
                    var bytes = Encoding.UTF8.GetBytes(text);
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    c.Response.Close();
                }
                catch (Exception) { }
            }
            public int Count(string path) { lock (Seen) return Seen.Count(s => s.path == path); }
            /// <summary>
            /// The Gate opens first so held answers can finish before the listener closes.
            /// </summary>
            public void Dispose() { Gate.Set(); _listener.Close(); }
        }

        static SensitiveWordsFilterRequest Filter(string root, string path, string origin) =>
            new SensitiveWordsFilterRequest(new Uri(root + path), origin,
                (Edn.EVector)Edn.Parse("[:sensitive/contains? :sensitive/words]"), "tok", AcceptType.Edn);

        [Fact]
        public async Task AnAppRequestGoesOutAsBuiltAndItsAnswerIsReadAsItsAcceptTypeSays()
        {
            using var server = new Server();
            server.Reply = (path, n) => path switch
            {
                "/sensitive/" => (200, "{:sensitive/contains? true :sensitive/words [\"bad\"] :sensitive/treated \"***\"}"),
                "/token" => (200, " tok-1 \n"),
                _ => (200, ""),
            };
            // A pull asked in EDN: posted with its token and accept header, gzipped when big enough, read as EDN.
            var origin = string.Concat(Enumerable.Repeat("bad word ", 200));
            // The origin text is 1800 characters, far more than the 100 passed with the short
            // timeout, so the body goes out gzipped.
            var words = await Filter(server.Root, "sensitive/", origin).StandardRequire(CommMiddleware.ShortTimeout, 100);
            Assert.True(words.Contains);
            Assert.Equal(new[] { "bad" }, words.SensitiveWords);
            Assert.Equal("***", words.Treated);
            // Exactly one request reached the server, posted with the token as a Bearer
            // credential.
            var (_, method, headers, body) = server.Seen.Single();
            Assert.Equal(("POST", "Bearer tok", "application/edn", "gzip"),
                (method, headers["Authorization"], headers["Accept"], headers["Content-Encoding"]));
            // The gzipped body unpacks to an EDN map carrying the origin text and an op/name of
            // sensitive/info.
            var sent = (Edn.EMap)Edn.Parse(body);
            Assert.Contains(sent.Item, e => e.Item1.Equals(Edn.Kw("sensitive", "origin")) && e.Item2.Equals(Edn.NewEString(origin)));
            Assert.Contains(sent.Item, e => e.Item1.Equals(Edn.Kw("op", "name")) && e.Item2.Equals(Edn.Kw("sensitive", "info")));

            // A form post answered in JSON that reads its own answer: the token is the trimmed body.
            var token = await new TokenRequest(server.Root + "token", new AccountData { Name = "ann", PasswordMd5 = "a b" }).StandardRequire();
            // The body " tok-1 \n" is trimmed. The form encodes the space in the password as %20
            // and, being small, is not gzipped.
            Assert.Equal("tok-1", token);
            var form = server.Seen.Last();
            Assert.Equal(("username=ann&password=a%20b", "application/json", "application/x-www-form-urlencoded", null),
                (form.body, form.headers["Accept"], form.headers["Content-Type"], form.headers["Content-Encoding"]));
        }

        [Fact]
        public async Task ErrorStatusesBecomeTheAppsExceptionsAndTimeoutsAndBadBodiesAreToldApart()
        {
            using var server = new Server();
            server.Reply = (path, n) =>
            {
                // Sleeping 2.5 s outlasts the 1-second timeout given below.
                if (path == "/slow") Thread.Sleep(2500);
                return path switch
                {
                    "/refused" => (403, "{\"reason\":\"not-owner\",\"error-tip\":\"not yours\"}"),
                    "/broken" => (200, "{:sensitive/contains?"),
                    _ => (200, ""),
                };
            };
            // A refusal becomes the error answer's exception, its tip shown to the user.
            var refused = await Assert.ThrowsAsync<ErrorRespException>(() => Filter(server.Root, "refused", "x").StandardRequire());
            // The JSON error-tip becomes the user message and the reason not-owner is reported as
            // notOwner; a refusal gets no retries.
            Assert.Equal(("not yours", "notOwner"), (refused.ToUserFriendlyString(), refused.GetSubTypeNameToReport()));
            Assert.Equal(0, refused.MaxRetryTimes());

            // The timeout the caller sets ends the request: a network error, retried once.
            var oneSecond = new HttpTimeoutOption(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
            var slow = await Assert.ThrowsAnyAsync<Exception>(() => Filter(server.Root, "slow", "x").StandardRequire(oneSecond));
            Assert.Equal("服务器请求超时，请检测网络状况或重试！", slow.ToUserFriendlyString());
            Assert.Equal(1, slow.MaxRetryTimes());

            // A 200 whose body is empty or does not parse as the accept type.
            var empty = await Assert.ThrowsAsync<InvalidCastException>(() => Filter(server.Root, "empty", "x").StandardRequire());
            var broken = await Assert.ThrowsAsync<InvalidCastException>(() => Filter(server.Root, "broken", "x").StandardRequire());
            Assert.Equal(("空数据返回", "通信数据解析异常"), (empty.Message, broken.Message));
        }

        /// <summary>
        /// Each body carries its path, so requests to different paths never look identical to the
        /// throttle.
        /// </summary>
        static HttpRequest Get(string root, string path) => new HttpRequest(new Uri(root + path), HttpMethod.POST,
            Encoding.UTF8.GetBytes("q=" + path), new[] { new KeyValuePair<string, string>("Accept", "application/json") }, null, null);

        /// <summary>
        /// A ten-second wait turns a hung request into a failed assertion instead of a blocked
        /// test.
        /// </summary>
        static string Text(Task<IHttpResponse> t) => t.Wait(10000) ? Encoding.UTF8.GetString(t.Result.GetContent()) : "unanswered";

        [Fact]
        public void TheThrottleSharesARepeatWithinOneSecondAndResendsItWithinTwo()
        {
            using var server = new Server();
            server.Reply = (path, n) => (200, path + "#" + n);
            // All answers are held, so every request below stays pending until the Gate opens.
            server.Gate.Reset();
            void Until(string path, int count)
            {
                for (var i = 0; i < 500 && server.Count(path) < count; i++) Thread.Sleep(10);
                Assert.Equal(count, server.Count(path));
            }
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // The repeat arrives within a second of the first and shares its send, so /a reaches
            // the server once. /b is a different request and goes out on its own.
            var first = BestHttpProxy.RequestWithThrottleEnabled(Get(server.Root, "a"));
            var repeat = BestHttpProxy.RequestWithThrottleEnabled(Get(server.Root, "a"));
            Until("/a", 1);
            var other = BestHttpProxy.RequestWithThrottleEnabled(Get(server.Root, "b"));
            Until("/b", 1);
            // Past one second the old send is dropped and the request goes out again; all who wait get its answer.
            Thread.Sleep((int)Math.Max(0, 1300 - clock.ElapsedMilliseconds));
            var resend = BestHttpProxy.RequestWithThrottleEnabled(Get(server.Root, "a"));
            Until("/a", 2);
            server.Gate.Set();
            var answer = Text(resend);
            Assert.Equal(3, int.Parse(answer.Split('#')[1]));
            Assert.Equal((answer, answer), (Text(first), Text(repeat)));
            Assert.Equal("/b#2", Text(other));
            // Once answered the entry is gone: the same request goes out anew.
            Thread.Sleep(100);
            // After the answer the throttle holds no entry, so this /a is sent anew as hit 4.
            Assert.Equal("/a#4", Text(BestHttpProxy.RequestWithThrottleEnabled(Get(server.Root, "a"))));
        }

        [Fact]
        public void FailuresAreToldToTheUserAndOnlyExternalOnesAreReported()
        {
            const string check = "，请检查网络状况；\n如果确认本地网络正常，请联系客服！";
            // An auth failure shows the body's error-tip when there is one, or else a fixed
            // message.
            Assert.Equal("locked", new AuthFailedException(ErrorReason.LoginFailed, 401, "{\"error-tip\":\"locked\"}").ToUserFriendlyString());
            Assert.Equal("用户名或密码错误，请重试！", new AuthFailedException(ErrorReason.LoginFailed, 401, "{}").ToUserFriendlyString());
            // Wrappers are looked through: the AggregateException's NetworkException and the
            // IOException's inner SocketException decide the message.
            Assert.Equal("服务器连接超时，请检查网络状况或重试！",
                new AggregateException(new NetworkException(NetworkError.ConnectTimeout, "x")).ToUserFriendlyString());
            Assert.Equal("连接被拒绝" + check, new SocketException((int)SocketError.ConnectionRefused).ToUserFriendlyString());
            Assert.Equal("域名解析失败" + check, new IOException("x", new SocketException((int)SocketError.HostNotFound)).ToUserFriendlyString());
            Assert.Equal("响应数据校验失败，状态码：404", new ResponseValidationFailedException(new HttpResponse(404, new byte[0])).ToUserFriendlyString());
            // Unknown exceptions get a generic message; passing true adds the exception's own
            // message.
            Assert.Equal(("未知错误，请联系客服！", "未知错误：boom，请联系客服！"),
                (new Exception("boom").ToUserFriendlyString(), new Exception("boom").ToUserFriendlyString(true)));
            // Only an inner socket error makes an IOException a network error.
            Assert.True(new IOException("x", new SocketException((int)SocketError.TimedOut)).IsNetworkError());
            Assert.False(new IOException("x", new InvalidOperationException()).IsNetworkError());

            // A failure from outside the client is reported once, with where it happened; the client's own are not.
            var seen = new List<ActionStatisticsEventTopic>();
            var timeout = new NetworkException(NetworkError.RequestTimeout, "x");
            var own = new NullReferenceException();
            // The subscription is disposed after the three calls. The timeout, bare or wrapped,
            // counts as external and the NullReferenceException does not.
            using (App.Topics.Subscribe<ActionStatisticsEventTopic>(seen.Add))
                Assert.Equal((true, true, false), (timeout.HandledAsExternalException("login"),
                    new AggregateException(timeout).HandledAsExternalException("again"), own.HandledAsExternalException("x")));
            // Two calls returned true but one topic was published: the same exception is reported
            // only once, with the place from its first report.
            Assert.Contains("NetworkException,RequestTimeout,login", Assert.Single(seen).ToEdnKeyValues().First().Item2.ToString());
        }
    }
}
