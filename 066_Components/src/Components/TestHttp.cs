/*
 * Runs a repeating network self-test from UI buttons, with start and stop chosen by whether a
 * cancellation source exists. The running loop performs one probe, waits a configurable number of
 * seconds and repeats until cancelled, then logs a summary. The probe that gets started sends a
 * message event to the current user and waits for it to come back on the server event stream. An
 * HTTP variant picks a random request factory from a pool, times it and records each result in a
 * shared list.
 */
using Cheers;
using Common;
using Components.Network;
using Components.ServerEvent;
using GameBase.Http;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.Protocol.HTTP;
using Zalnotia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nornerio.CoreData.Pattern.Extends;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Components {
    namespace Test {
        public class TestHttp : MonoBehaviour {
            /// <summary>
            /// Holds one HTTP probe result: ResultCode is the status or -1 on error, and IsTimeout
            /// marks connect-timeout or unknown network errors.
            /// </summary>
            private class TestCase {
                public string Name;
                public int ResultCode;
                public int TimeMs;
                public bool IsTimeout;
            }

            private Func<IHttpRequest>[] _requestPool;

            [SerializeField] private LogListView logView;

            /// <summary>
            /// Timeout in seconds, used both for the HTTP timeouts and for the server-event wait; 5
            /// gives 5000 ms.
            /// </summary>
            public int timeout = 5;

            [SerializeField] private int waitingSec;

            /// <summary>
            /// Non-null while a run is active; ToggleTest uses it to choose between starting and
            /// stopping.
            /// </summary>
            private CancellationTokenSource task;

            List<TestCase> _testCases;

            // Start is called before the first frame update
            private void Start() {
                _requestPool = new Func<IHttpRequest>[0];
            }

            public void OnWaitingChanged(InputField sender) {
                // Keeps the wait between probes within 10 to 1200 seconds and writes the clamped
                // value back, so entering 5 shows 10 and entering 5000 shows 1200.
                waitingSec = Mathf.Clamp(int.Parse(sender.text), 10, 1200);
                sender.text = waitingSec.ToString();
            }

            [ClickMe]
            public void ToggleTest() {
                if (!Application.isPlaying) {
                    logView.Log("启动游戏后进行测试！");
                    return;
                }

                if (task != null) {
                    StopTest();
                } else {
                    StartTest();
                }
            }

            [ClickMe]
            private void StartTest() {
                if (!Application.isPlaying) {
                    logView.Log("启动游戏后进行测试！");
                    return;
                }

                if (!AppController.HasInstance || SceneLoader.Instance.NowSceneName != SceneType.Home) {
                    logView.Log("登录到首页后进行测试！");
                    return;
                }

                logView.ClearLog();

                _testCases = new List<TestCase>();
                task = new CancellationTokenSource();
                // Started without awaiting, so the loop runs on its own and reports only through
                // the log view.
                LoopTestSSE();
            }

            [ClickMe]
            private void StopTest() {
                // Nulling the field lets a new run start; a running loop still holds the old
                // source through the reference it captured when it began.
                task.Cancel();
                task = null;
            }

            private async Task LoopTest(Func<Task> work, Action finish) {
                // Captures the source once, so StopTest nulling the field does not break this loop.
                var cts = task;
                // Cancellation is seen here or during the delay; a probe already in progress runs
                // to its end because it is not given the token.
                while (!cts.IsCancellationRequested) {
                    await work();

                    try {
                        await Task.Delay(waitingSec * 1000, cts.Token);
                    } catch (TaskCanceledException) {
                        break;
                    }
                }

                finish();
            }

            private Task LoopTestHttpRequest() {
                return LoopTest(async () => {
                        var cas = await RandomTestPullRequest();
                        logView.Log($"[Http]{cas.Name}-> {cas.ResultCode}, {cas.TimeMs}, {cas.IsTimeout}");
                    },
                    () => {
                        logView.Log("[Http]Test Finish, Result ---> ");
                        logView.Log($"[Http]Total Count: {_testCases.Count()}");
                        logView.Log($"[Http]Succ: {_testCases.Count(c => c.ResultCode == 200)}");
                        logView.Log($"[Http]Timeout: {_testCases.Count(c => c.IsTimeout)}");
                        logView.Log(
                            $"[Http]Time Min: {_testCases.Min(c => c.TimeMs)}, Max: {_testCases.Max(c => c.TimeMs)}, Avg: {_testCases.Average(c => c.TimeMs):F1}");
                    });
            }

            /// <summary>
            /// Builds the event payload as an EDN map holding :event/message with the text and an
            /// :event/show map with a duration and a replayable flag.
            /// </summary>
            internal static Zalnotia.Edn dre(string msg) {
                return Edn.MapOf(new[] {
                    Tuple.Create(EdnHelper.ParseKw("event/message"), Edn.NewEString(msg)),
                    Tuple.Create(EdnHelper.ParseKw("event/show"), Edn.MapOf(new[] {
                        Tuple.Create(EdnHelper.ParseKw("show/duration"), Edn.NewEInteger(1000L)),
                        Tuple.Create(EdnHelper.ParseKw("show/event-replayable"), Edn.NewEBool(true))
                    }))
                });
            }

            private Task LoopTestSSE() {
                // These counters are locals captured by both lambdas, so each run starts from zero
                // and its summary covers only that run.
                int total = 0;
                int fail = 0;
                return LoopTest(async () => {
                        var msg = $"hello at {DateTime.Now}";
                        try {
                            // The event is addressed to the current username, and the wait below
                            // looks for the same message text; the timestamp in the text keeps
                            // messages from different rounds apart.
                            ObservableHttp.ForceRun(ClientSendEventComm.SendEventToOtherClient(App.database.CurrentUsername, dre(msg)));
                            var r = await WaitSSE((e) => e.Message == msg, timeout * 1000L);
                            if (!r) fail++;
                            logView.Log($"[SSE]test echo: {r}");
                        } catch (Exception e) {
                            logView.Log($"[SSE]test fail: {e}");
                            fail++;
                        } finally {
                            // Counted in finally, so a probe that throws still adds to the total
                            // as well as to the failures.
                            total++;
                        }
                    },
                    () => {
                        logView.Log($"[SSE]test finish, total: {total}, failed: {fail}");
                    });
            }

            private Nornerio.CoreData.Events.IServerEvent ParseEdn(object raw) {
                return ClojureMapper.MapTo<Nornerio.CoreData.Events.IServerEvent>(raw);
            }

            private async Task<bool> WaitSSE(Func<Nornerio.CoreData.Events.ServerEventData, bool> checker, long timeoutMs) {
                try {
                    // Each raw event is mapped to a server event and cast to ServerEventData
                    // before the checker runs. Rx Timeout errors when the stream stays silent for
                    // timeoutMs, which lands in the catch and yields false.
                    await ServerEventCommNew
                        .EventStream
                        .Timeout(TimeSpan.FromMilliseconds(timeoutMs))
                        .Select(ParseEdn)
                        .Cast<Nornerio.CoreData.Events.IServerEvent, Nornerio.CoreData.Events.ServerEventData>()
                        .FirstOrDefault(checker)
                        .ToTask();
                    return true;
                } catch (Exception e) {
                    DebugWrapper.LogError($"wait sse error: {e}");
                    return false;
                }
            }

            private async Task<TestCase> RandomTestPullRequest() {
                // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1
                // can be picked.
                var f = _requestPool[UnityEngine.Random.Range(0, _requestPool.Length)];
                var cas = new TestCase { Name = f.Method.Name };

                var sw = System.Diagnostics.Stopwatch.StartNew();
                var (c, r) = await Assert200(f());
                sw.Stop();
                cas.ResultCode = r;
                cas.TimeMs = (int)sw.ElapsedMilliseconds;
                cas.IsTimeout = c;
                _testCases.Add(cas);
                return cas;
            }

            private async Task<(bool, int)> Assert200(IHttpRequest request) {
                try {
                    IHttpResponse response =
                        await CommMiddleware.Require(request.ResetTimeoutOption(
                            new HttpTimeoutOption(timeout * 1000, timeout * 1000)));
                    // The first tuple item is the timeout flag, false whenever a response arrives;
                    // the second is the HTTP status.
                    return (false, response.GetStatusCode());
                } catch (NetworkException ne) {
                    // ConnectTimeout and Unknown are counted as timeouts; every network error gives
                    // status -1.
                    return (ne.Error == NetworkError.ConnectTimeout || ne.Error == NetworkError.Unknown, -1);
                } catch (Exception e) {
                    DebugWrapper.LogError($"unknown error:{e}");
                    return (false, -1);
                }
            }
        }
    }
}
