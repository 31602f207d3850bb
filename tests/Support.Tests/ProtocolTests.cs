/*
 * Checks three protocol pieces: typed hyperlink parsing from EDN and JSON, how pull requests
 * become HTTP POSTs, and how non-200 answers become exceptions. The hyperlink test and the pull
 * test only parse or build values. The error test starts a small HTTP server on a loopback TCP
 * listener. Serve answers each connection with the next scripted reply, so the test's posts must
 * come in the same order as the replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Components.Parsers.Json;
using GameBase.Http;
using LitJson;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends.Hyperlink;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.API.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using Xunit;
using Zalnotia;

namespace Support.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void ServerHyperlinkBecomesItsTypedClassAndAnUnknownIdStaysUnknown()
        {
            var edn = new Nornerio.Bamboo.Parsers.EdnParser.Parser();
            // The :hyperlink/type keyword picks the class, and the other keys fill its fields, so
            // :rank/id lands in rankId.
            var rank = edn.Parse<IHyperlink>("{:hyperlink/type :hyperlink.type/rank-board :rank/id \"weekly\"}");
            Assert.Equal("weekly", Assert.IsType<RankBoardHyperlink>(rank).rankId);
            // An unrecognized type keyword does not throw: it yields an UnknownHyperlink whose
            // Type is Unknown.
            var unknown = edn.Parse<IHyperlink>("{:hyperlink/type :hyperlink.type/none-such}");
            Assert.Equal(HyperlinkType.Unknown, Assert.IsType<UnknownHyperlink>(unknown).Type);

            // The JSON form uses the same keys and values written as strings, and it maps to the
            // same typed class.
            var json = HyperlinkParser.ParseJson(JsonSmartParser.Parser,
                JsonMapper.ToObject("{\"hyperlink/type\":\"hyperlink.type/music-box\"}"));
            Assert.Equal(HyperlinkType.MusicBox, Assert.IsType<MusicBoxHyperlink>(json).Type);
        }

        /// <summary>
        /// Single throws when the keyword key is missing or appears twice, so a wrong body fails
        /// the test at this lookup.
        /// </summary>
        static Edn Get(Edn map, string ns, string name) =>
            ((Edn.EMap) map).Item.Single(e => e.Item1.Equals(Edn.Kw(ns, name))).Item2;

        static Edn BodyOf(IHttpRequest request) => Edn.Parse(Encoding.UTF8.GetString(request.Data));

        [Fact]
        public void PullPostsItsArgsWithOpNameAndPullAndABatchWrapsThePulls()
        {
            var uri = new Uri("http://127.0.0.1/prop/");
            var pull = (Edn.EVector) Edn.VecOf(Edn.Kw("user", "nickname"));
            var ann = new UserPropertyRequest(uri, "ann", null, pull, "tok", AcceptType.Edn);
            var bob = new UserPropertyRequest(uri, "bob", null, pull, "tok", AcceptType.Edn);

            var http = PullRequestConverter.ToHttpRequest(ann);
            Assert.Equal(HttpMethod.POST, http.Method);
            // The token becomes a Bearer Authorization header, and AcceptType.Edn becomes an
            // Accept of application/edn.
            Assert.Contains(new KeyValuePair<string, string>("Authorization", "Bearer tok"), http.Headers);
            Assert.Contains(new KeyValuePair<string, string>("Accept", "application/edn"), http.Headers);
            var body = BodyOf(http);
            // The request's own arguments share one EDN map with :op/name and :op/pull.
            Assert.Equal(Edn.NewEString("ann"), Get(body, "user", "name"));
            Assert.Equal(Edn.Kw("user", "property"), Get(body, "op", "name"));
            Assert.Equal(pull, Get(body, "op", "pull"));

            // The batch has a null token, so its HTTP request has no Authorization header even
            // though the inner requests have one, and CsDto asks for JSON.
            var batch = PullRequestConverter.ToHttpRequest(
                new BatchRequest(new Uri(uri, "batch"), new IPullRequest[] { ann, bob }, null, AcceptType.CsDto));
            Assert.DoesNotContain(batch.Headers, h => h.Key == "Authorization");
            Assert.Contains(new KeyValuePair<string, string>("Accept", "application/json"), batch.Headers);
            Assert.Equal(Edn.Kw("op", "batch"), Get(BodyOf(batch), "op", "name"));
            // :batch/ops holds each inner request's Body, in the order given.
            Assert.Equal(Edn.VecOf(ann.Body, bob.Body), Get(BodyOf(batch), "batch", "ops"));

            // The answer is the vector of the pulls' answers, read as the data updater reads a prop service's batch.
            var answer = new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<(Property[], SystemInfo)>(
                "[[{:prop/id \"p1\"}] {:system/now 42}]");
            Assert.Equal("p1", answer.Item1.Single().propId);
            Assert.Equal(42, answer.Item2.systemNow);
        }

        /// <summary>
        /// Answers each connection on the loopback listener with the next (status, body).
        /// </summary>
        static async Task Serve(TcpListener listener, params (int, string)[] replies)
        {
            // Each reply answers one accepted connection. The method returns only after the last
            // reply, so awaiting it needs exactly as many requests as replies.
            foreach (var (status, text) in replies)
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var head = "";
                var one = new byte[1];
                // Reads the request head one byte at a time until the blank line, or until the
                // client closes. Each byte is cast straight to a char, which holds for ASCII
                // headers.
                while (!head.EndsWith("\r\n\r\n") && await stream.ReadAsync(one, 0, 1) == 1)
                    head += (char) one[0];
                // "Content-Length:" is 15 characters, so Substring(15) leaves just the number.
                // With no such header, FirstOrDefault gives 0 and no body is read.
                var length = head.Split("\r\n").Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    .Select(l => int.Parse(l.Substring(15).Trim())).FirstOrDefault();
                // The request body is read and thrown away before the reply is written.
                for (var i = 0; i < length; i++) await stream.ReadAsync(one, 0, 1);
                var body = Encoding.UTF8.GetBytes(text);
                // With an exact Content-Length and Connection: close, the socket is not reused, so
                // the next Post needs a new connection, which the loop accepts.
                var reply = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} X\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(reply.Concat(body).ToArray());
            }
        }

        [Fact]
        public async Task Non200AnswerFailsValidationAndItsErrorBodyIsRead()
        {
            // Port 0 lets the OS choose a free port, and the real port is read from LocalEndpoint
            // after Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}/verify";
            var server = Serve(listener, (200, "{\"ok\":1}"),
                (403, "{\"reason\":\"not-owner\",\"prop/owner\":\"bob\",\"error-tip\":\"not yours\"}"),
                (502, "Bad Gateway"));
            Task<string> Post() => ObservableHttp.Create(url, BestHTTP.HTTPMethods.Post, Encoding.UTF8.GetBytes("{}")).ToTask();

            // A 200 answer resolves to the body text.
            Assert.Equal("{\"ok\":1}", await Post());

            // A non-200 status surfaces as this exception, which carries the response.
            var refused = await Assert.ThrowsAsync<ResponseValidationFailedException>(Post);
            Assert.Equal(403, refused.Response.GetStatusCode());
            // From the JSON body, "reason" maps to ErrorReason.notOwner, "prop/owner" to
            // propOwner, and "error-tip" becomes the Message. A 403 does not count as a server
            // error.
            var error = new ErrorRespException(refused.Response, JsonSmartParser.Parser);
            Assert.False(error.HasServerError);
            Assert.Equal(ErrorReason.notOwner, error.resp.errorReason);
            Assert.Equal("bob", error.resp.propOwner);
            Assert.Equal("not yours", error.Message);

            var broken = await Assert.ThrowsAsync<ResponseValidationFailedException>(Post);
            // The 502 body is not JSON, yet the factory still returns an exception, flagged as a
            // server error and keeping the status code.
            var serverError = Assert.IsType<ErrorRespException>(
                ErrorRespException.BuildWhenStatusCodeNot200(broken.Response, JsonSmartParser.Parser));
            Assert.True(serverError.HasServerError);
            Assert.Equal(502, serverError.statusCode);
            // A 200 response gives null instead of an exception.
            Assert.Null(ErrorRespException.BuildWhenStatusCodeNot200(new HttpResponse(200, new byte[0]), JsonSmartParser.Parser));

            // Awaiting the server task raises any failure inside Serve before the listener stops.
            await server;
            listener.Stop();
        }
    }
}
