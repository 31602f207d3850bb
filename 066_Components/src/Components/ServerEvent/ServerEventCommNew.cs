/*
 * ServerEventCommNew opens a server-sent-events stream for the user on first login, but only when
 * the stored dynamic config selects "sse". It parses each payload as EDN and republishes it
 * through one shared subject. DispatchRawEvent injects events through that same subject. While
 * that subscription is live, each event also reaches DynamicConfig, which takes the comm settings
 * from a fixed path in the event, keeps them in memory and writes them to a cache file that is
 * read back lazily. ServerEventComm runs one-off HTTP queries built from path segments, or local
 * EDN lookups when App.localEvent is set, and turns player-location replies into UserActivity.
 */
using System;
using System.Linq;
using clojure.lang;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.ClojureTool;
using System.Collections.Generic;
using Components.Topic;
using Components.User;
using Components.Parsers.Json;
using UniRx;
using UnityEngine.Assertions;
using GameBase;
using IO = System.IO;
using GameBase.Http;
using Components.ExceptionUtils;

namespace Components.ServerEvent
{
    public static class ServerEventCommNew
    {
        private const string Tag = "#ServerEventCommNew#";
        private const string ApiUrl = "https://sse.gamehub.example";
        private const string eventType = "data";
        /// <summary>
        /// Shared by the SSE stream and DispatchRawEvent. EventStream is its filtered view.
        /// </summary>
        private static readonly ISubject<Message> EventSubject = new Subject<Message>();
        private static readonly IFn readEdnFn = Clj.Var("clojure.edn", "read-string");
        /// <summary>
        /// Holds the current connection and its config handler. They are disposed each time the
        /// subscription is set up again.
        /// </summary>
        private static CompositeDisposable _currentCommResources;
        
        public static IDisposable Subscribe(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            return ExtSubscriber.Subscribe<LoginSuccessTopic>(topics, topic =>
            {
                if (topic.IsUserFirstLogin)
                {
                    DoSubscribeEvent();
                }
            });
        }

        private static void DoSubscribeEvent()
        {
            // The old resources are disposed before the protocol check, so switching away from
            // "sse" closes the previous stream and leaves nothing subscribed.
            _currentCommResources?.Dispose();
            if (IsEnableWebsocket()) return;
            _currentCommResources = new CompositeDisposable();

            CreateSSE(App.database.CurrentUsername)
                .Subscribe(EventSubject.OnNext)
                .AddTo(_currentCommResources);
            
            // The dynamic config is updated only while this subscription is live. Events sent
            // through DispatchRawEvent reach it as well.
            EventStream
                .Subscribe(DynamicConfig.HandleEvent)
                .AddTo(_currentCommResources);
        }

        public static IObservable<object> EventStream =>
            EventSubject
                .Where(m => m.type == eventType)
                .Select(m => m.data);

        private static IObservable<Message> CreateSSE(string userName)
        {
            // The escaped user name becomes the last path segment, so the URL is ApiUrl + "/" +
            // name.
            var url = ApiUrl + "/" + WWW.EscapeURL(userName);
            // The 20-second period is used as the heartbeat timeout below.
            var timeoutPeriod = TimeSpan.FromSeconds(20);
            var sseClient = new SseClient(new SseRequest
                {
                    Url = url,
                    RequestHeadersBuilder = async () =>
                    {
                        // The token is fetched inside the async header builder given to the
                        // client, not once when the request is created.
                        var headerAuth = await App.dataUpdater.GetUserTokenAsync();
                        return new[] {ObservableHttp.ednReturnHeader, ObservableHttp.GetAuthHeader(headerAuth)};
                    },
                    HeartbeatTimeout = timeoutPeriod, //设置心跳超时时间
                }, false)
                .SetLogger(App.logger)
                .ToObservable();

            // Share lets several subscribers use one underlying stream and connection.
            return sseClient
                .Select(s => new Message {type = eventType, data = ReadEdnStr(s)})
                .Share();
        }

        public static void DispatchRawEvent(string ednStr)
        {
            EventSubject.OnNext(new Message {type = eventType, data = ReadEdnStr(ednStr)});
        }

        public static bool IsEnableWebsocket()
        {
            // True for any value other than exactly "sse", and only then is the SSE stream
            // skipped.
            return DynamicConfig.protocol != "sse";
        }

        private struct Message
        {
            public string type;
            public object data;
        }

        private static class DynamicConfig
        {
            private static object _config;
            private const string storeKey = "_dynamic_config_comm_";

            /// <summary>
            /// Loads on first access. If Load yields null, _config stays null and the next access
            /// tries again.
            /// </summary>
            private static object Config => _config ?? (_config = ExceptionHelper.SafeInvoke(Load));

            public static string protocol => ExceptionHelper.SafeInvoke(() => ClojureObjectConverter.CastString(
                ClojureObjectConverter.Get(Config, Clj.Keyword("event-protocol"))));

            private static readonly IFn GetIn = Clj.Var("clojure.core", "get-in");

            /// <summary>
            /// The key path passed to clojure.core/get-in: :event/when-received, then index 0, then
            /// :db/update, :dynamic-config and :comm.
            /// </summary>
            private static readonly object[] dynamicConfigPath =
                new object[]
                {
                    Clj.Keyword("event", "when-received"), 0,
                    Clj.Keyword("db", "update"),
                    Clj.Keyword("dynamic-config"), Clj.Keyword("comm"),
                };

            public static void HandleEvent(object rawEvent)
            {
                var conf = GetIn.invoke(rawEvent, dynamicConfigPath);
                // Events without the path leave the current config and the cache file unchanged.
                if (conf != null)
                {
                    _config = conf;
                    Store(conf);
                }
            }

            private static void Store(object config)
            {
                // The config is written as EDN with PrnStr so that Load can parse it back with the
                // same reader.
                IO.File.WriteAllText(CacheHelper.GetFullPath(storeKey), Clj.PrnStr(config));
            }

            private static object Load()
            {
                var path = CacheHelper.GetFullPath(storeKey);
                // With no cache file there is no config, and the protocol check finds no "sse"
                // value.
                if (!IO.File.Exists(path)) return null;
                return ReadEdnStr(IO.File.ReadAllText(path));
            }
        }

        private static object ReadEdnStr(string ednStr)
        {
            // Calls clojure.edn/read-string, which reads one EDN form from the text.
            return readEdnFn.invoke(ednStr);
        }
    }

    /// <summary>
    /// One-off queries against the app API. Each query builds its path from segments and returns an
    /// observable.
    /// </summary>
    public static class ServerEventComm
    {
        private const string QueryApiUrl = "https://app.gamehub.example";
        public static IObservable<string> QueryTask(string userName)
        {
            // Example path: QueryApiUrl/prop-task/<escaped name>, parsed by JsonSmartParser into a
            // string.
            return QueryServerEvent<string>(new[] {"prop-task", WWW.EscapeURL(userName)});
        }

        public static IObservable<string> QueryExchangeTask(string userName)
        {
            return QueryServerEvent<string>(new[] {"exchange-state", WWW.EscapeURL(userName)});
        }

        public static IObservable<string> QueryTeamTask(string userName)
        {
            return QueryServerEvent<string>(new[] { "team-task", WWW.EscapeURL(userName) });
        }

        public static IObservable<UserActivity> QueryUserLocation(string userName)
        {
            // Uses the non-generic overload, so the reply arrives as raw text.
            return QueryServerEvent(new[] {"player-location", WWW.EscapeURL(userName)})
                .Select(
                    msg =>
                    {
                        // An empty reply still yields an activity, with Location left null.
                        var userActivity = new UserActivity
                        {
                            UserName = userName,
                            Location = null
                        };
                        if (string.IsNullOrEmpty(msg))
                        {
                            return userActivity;
                        }

                        // If this JSON parsing fails, the error is swallowed by CatchIgnore below
                        // and the observable completes without a value.
                        var locationJson = LitJson.JsonMapper.ToObject(msg);
                        // The "game" value is matched case-insensitively to ServerGameType. If it
                        // is missing or unknown, Location stays null and Type is not set.
                        if (locationJson.ContainsKey("game") &&
                            Enum.TryParse((string) locationJson["game"], true, out ServerGameType gameType))
                        {
                            var gameLocation = new GameHyperlink
                            {
                                gameType = gameType,
                                serverName = locationJson.ContainsKey("server") ? (string) locationJson["server"] : ""
                            };

                            if (locationJson.ContainsKey("friend-game"))
                            {
                                var friendGameInfo = locationJson["friend-game"];
                                // Table and expiry details are applied only when "friend-game"
                                // names the same game and server as the top level.
                                if (friendGameInfo.ContainsKey("game") && friendGameInfo.ContainsKey("server") &&
                                    friendGameInfo["game"].Equals(locationJson["game"]) &&
                                    friendGameInfo["server"].Equals(locationJson["server"]))
                                {
                                    gameLocation.serverTable = friendGameInfo.ContainsKey("table")
                                        ? JsonSmartParser.Parse<ServerTable>(friendGameInfo["table"].ToJson())
                                        : null;
                                    // A missing "expired-at" defaults to long.MaxValue.
                                    gameLocation.expiredAt = friendGameInfo.ContainsKey("expired-at")
                                        ? (long) friendGameInfo["expired-at"]
                                        : long.MaxValue;
                                    gameLocation.expiredTip = friendGameInfo.ContainsKey("expired-tip")
                                        ? (string) friendGameInfo["expired-tip"]
                                        : null;
                                }
                            }

                            userActivity.Location = gameLocation;
                            userActivity.Type = UserActivityType.EnterServer;
                        }

                        return userActivity;
                    })
                //只尝试获取信息，不处理错误
                .CatchIgnore();
        }

        private static IObservable<T> QueryServerEvent<T>(IEnumerable<string> queryParams)
        {
            return QueryServerEvent(queryParams).Select(JsonSmartParser.Parse<T>);
        }

        private static IObservable<string> QueryServerEvent(IEnumerable<string> queryParams)
        {
            // Throws synchronously at call time, not through the observable. A null list, an empty
            // list or any null or empty segment is rejected.
            if (queryParams == null || !queryParams.Any() || queryParams.Any(string.IsNullOrEmpty))
                throw new ArgumentException();

            if (App.localEvent)
            {
                // In local mode the segments are joined with "/" and no base URL, for example
                // "prop-task/<name>".
                return LocalEventSystem.ExtendEvent.GetEdn(queryParams
                    .Aggregate((a, b) => string.Format("{0}/{1}", a, b)));
            }
            
            // The remote URL is QueryApiUrl followed by "/" and the segments joined with "/".
            return ObservableHttp.GetJson(
                string.Format("{0}/{1}", QueryApiUrl, queryParams.Aggregate((a, b) => string.Format("{0}/{1}", a, b))),
                true
            );
        }
    }
}
