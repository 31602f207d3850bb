/*
 * Keeps the Clojure system in step with the app. On construction it writes the prop and
 * game-record server addresses into the db, subscribes to scene, login, game-end and reconnect
 * topics, and asks for the game server list. Scene and login topics become events dispatched on
 * the system, while game end and reconnect both trigger an in-games data sync through the
 * hyperlink context. BuildContext separately gives the Clojure side two functions that read the
 * current user scene when they are called. Dispose ends every subscription made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using Common;
using Components;
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Extends;
using LitJson;
using clojure.lang;

namespace AppIntegrated
{
    public class CljDataBaseUpdater : IDisposable
    {
        private static Keyword keyOauth = Clj.Keyword("oauth");
        private static Keyword keyUsername = Clj.Keyword("username");
        /// <summary>
        /// System that scene and login events are dispatched to; it is set once in the constructor.
        /// </summary>
        private CljSystem _system;

        /// <summary>
        /// Each function reads App.database.NowUserScene when the Clojure side calls it, not when
        /// the map is built, so it reflects the scene at call time. The game type is sent as the
        /// enum's name turned into a keyword.
        /// </summary>
        public static object BuildContext()
        {
            return Clj.Map(Clj.Keyword("f-user-scene-game-type"),
                Clj.Fn(() => { return Clj.Keyword(App.database.NowUserScene.GameType.ToString()); }),
                Clj.Keyword("f-user-scene-server-name"),
                Clj.Fn(() => { return App.database.NowUserScene.ServerGameName; }));
        }

        /// <summary>
        /// Subscription handles taken in the constructor and released together in Dispose.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public CljDataBaseUpdater(CljSystem system, PubSub topic)
        {
            _system = system;
            // The source servers are written first, before any subscription exists and before the
            // server-list sync is requested.
            SyncDataSourceServers();
            _disposables.Add(topic.Subscribe<SceneViewLoadFinishTopic>(OnSceneLoadFinish));
            _disposables.Add(topic.Subscribe<SceneViewUnloadTopic>(OnSceneUnload));
            _disposables.Add(topic.Subscribe<LoginSuccessTopic>(HandleLoginSuccessTopic));
            // Game end and a successful reconnect both lead to the same in-games sync, and the
            // handler uses no topic data.
            _disposables.Add(topic.Subscribe<EndServerGameTopic>(SyncInGame));
            _disposables.Add(topic.Subscribe<ReconnectServerSuccessEvent>(SyncInGame));
            SyncGameServerList();
        }

        /// <summary>
        /// The game servers' list comes from the game list service at start: the fields, queues and games
        /// read their servers from it, and the fields are asked for as soon as a user is authed.
        /// </summary>
        private static void SyncGameServerList()
        {
            DataSync(Clj.Map(
                Clj.Keyword("op-id"),
                Clj.Keyword("op-id", "game-server-list"),
                Clj.Keyword("url"),
                "https://" + Components.NetworkDiagnosis.Services.GameList.Host));
        }

        private void OnSceneUnload(SceneViewUnloadTopic topic)
        {
            // The scene name is sent as a two-part keyword built from "scene-name" and the scene
            // enum's name, so the Clojure side matches on the enum's spelling.
            _system.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "scene-unloaded"),
                Clj.Keyword("scene-name"), Clj.Keyword("scene-name", topic.SceneType.ToString())));
        }

        private void OnSceneLoadFinish(SceneViewLoadFinishTopic topic)
        {
            // The game type does not come from the topic. It is read from the app-wide
            // AppController.GameSign at the moment the load finishes, parsed to a server game type
            // and sent as a keyword.
            _system.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "scene-loaded"),
                Clj.Keyword("scene-name"), Clj.Keyword("scene-name", topic.SceneType.ToString()),
                Clj.Keyword("game-type"),
                GameSigns.ParseServerGameType(AppController.GameSign).ToKeyword()));
        }

        private static void SyncInGame()
        {
            // The op carries no parameters; its op id alone names the sync.
            DataSync(Clj.Map(
                    Clj.Keyword("op-id"), 
                    Clj.Keyword("op-id", "in-games")));
        }

        /// <summary>Opens the data-sync hyperlink for the one op.</summary>
        private static void DataSync(object op)
        {
            // The single op is wrapped in a one-element vector under the data-sync key of a
            // data-sync hyperlink.
            HyperlinkContext.OpenHyperlinks(Clj.Map(
                Clj.Keyword("hyperlink", "type"),
                Clj.Keyword("hyperlink.type", "data-sync"),
                Clj.Keyword("data-sync"),
                Clj.Vector(op)));
        }

        /// <summary>
        /// The prop and game-record sources read their servers from db-kv: the prop backend the app
        /// itself uses, and the game service for the records of its games.
        /// </summary>
        private static void SyncDataSourceServers()
        {
            HyperlinkContext.OpenHyperlinks(Clj.Map(
                Clj.Keyword("hyperlink", "type"),
                Clj.Keyword("hyperlink.type", "db"),
                Clj.Keyword("db", "update"),
                Clj.Map(Clj.Keyword("data-sync-source"), Clj.Map(
                    Clj.Keyword("prop-source"), Clj.Map(Clj.Keyword("servers"), Clj.Vector(Clj.Map(Clj.Keyword("url"),
                        App.database.PropServices.Get(Components.PropSystem.PropServiceId.Backend).Uri.AbsoluteUri))),
                    Clj.Keyword("game-record-source"), Clj.Map(Clj.Keyword("servers"), Clj.Vector(Clj.Map(Clj.Keyword("url"),
                        "https://" + Components.NetworkDiagnosis.Services.NewGame.Host)))))));
        }

        private void HandleLoginSuccessTopic(LoginSuccessTopic t)
        {
            // Both the old and the new username are sent as plain strings under their own keys.
            _system.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "login-success"),
                Clj.Keyword("old-username"), t.OldUsername, Clj.Keyword("username"), t.NewUsername));
        }


        public void Dispose()
        {
            // Because the list is cleared after disposing, a second Dispose call has nothing left
            // to release.
            _disposables.ForEach(d => { d.Dispose(); });
            _disposables.Clear();
        }
    }
}
