/*
 * Bridges the Clojure system to the legacy room controller of the room scene. It supplies model
 * builders and event handlers that call into that controller, and controller callbacks flow back
 * as queued hyperlink events. An exit-game-server topic is stored and opens a perform-closer link
 * for game-finish. RunGameFinishPerform dispatches legacy-game-finish and clears the stored topic.
 */
using System;
using clojure.lang;
using Common;
using Components;
using Components.DataCenter;
using Components.Topic;
using DDZ;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using GameBase;

namespace AppIntegrated
{
    public static class LegacyGameContext
    {
        /// <summary>
        /// Null when the room-scene controller is not of this adapter type.
        /// </summary>
        private static RoomControllerAdapterBase RoomAdapter =>
            App.controllerHub.GetSceneController(SceneType.RoomScene) as RoomControllerAdapterBase;
        private static RoomControllerBase RoomCtrler
        {
            get
            {
                var adapter = RoomAdapter;
                var ctrler  = adapter?.RoomController;
                // Throws ex-info with a diagnostic map instead of returning null. The reason tells
                // whether the adapter or the controller was missing, and the exit-server entry is
                // nil when no topic is stored.
                if (ctrler == null)
                {
                    var reason = adapter == null ? "RoomAdapter is null" : "RoomCtrler is null";
                    throw new ExceptionInfo(reason,
                        Clj.Map("reason", reason, "scene", SceneLoader.Instance.NowSceneName, "reconnecting?", ReconnectView.IsReconnecting, "exit-server?", _exitServerAfterPerform?.NeedReconnectGameServer, "game-sign", AppController.GameSign, "game-status", App.database.CurrentGameStatus));
                }
                return ctrler;
            }
        }

        private static readonly Keyword KeyViewId = Clj.Keyword("legacy-view-id");
        private static readonly Keyword KeyGameBigWin = Clj.Keyword("legacy-view-id", "game-big-win");
        private static readonly Keyword KeyGameBalance = Clj.Keyword("legacy-view-id", "game-balance");
        /// <summary>
        /// The string forms rebuild the same game-finish keyword when the hyperlink is opened in
        /// OnExitGameServerTopic.
        /// </summary>
        private const string ViewId = "legacy-view-id";
        private const string PerformId = "perform-id";
        private static readonly Keyword KeyPerformId = Clj.Keyword("perform-id");
        private static readonly Keyword KeyGameFinish = Clj.Keyword("perform-id", "game-finish");

        public static object BuildContext() => Clj.Map(
            Clj.Keyword("current-game-type"), Clj.Fn((FFunc<object>) (() => Clj.Keyword("ddz"))),
            Clj.Keyword("f-game-big-win-model"), Clj.Fn((FFunc<object, object>) BuildGameBigWinModel),
            Clj.Keyword("f-game-balance-model"), Clj.Fn((FFunc<object,object,object,object>) BuildGameBalanceModel),
            Clj.Keyword("f-fast-next-game-model"), Clj.Fn((FFunc<object,object>) BuildFastNextGameModel),
            Clj.Keyword("event-fns"), Clj.Map(
                Clj.Keyword("event-id", "show-legacy-view"), Clj.Fn((FFunc<object,object,object>) OnShowLegacyView),    
                Clj.Keyword("event-id", "perform-stop"), Clj.Fn((FFunc<object,object,object>) OnPerformStop)
            )
        );

        public static IDisposable Subscribe(PubSub pubSub) =>
            pubSub.Subscribe<ExitGameServerTopic>(OnExitGameServerTopic);

        public static void RunGameFinishPerform()
        {
            App.CljSystem.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("event-id", "legacy-game-finish")));
            _exitServerAfterPerform = null;
        }

        /// <summary>
        /// Set by the topic handler and cleared after the finish perform. Within this file it is
        /// read only for the diagnostic map.
        /// </summary>
        private static ExitGameServerTopic _exitServerAfterPerform;
        private static void OnExitGameServerTopic(ExitGameServerTopic topic)
        {
            _exitServerAfterPerform = topic;
            Clj.Map(Clj.Keyword("hyperlink", "type"), Clj.Keyword("hyperlink.type", "perform-closer"),
                    Clj.Keyword(PerformId), Clj.Keyword(PerformId, "game-finish")
            ).OpenHyperlinks();
        }

        private static Action LinksToAction(this object links)
            => () => links.OpenHyperlinks();

        private static object BuildGameBigWinModel(object cljData)
        {
            // RoomCtrler throws before the type test if no controller exists. A room controller
            // that is not DDZ gives nil.
            if(RoomCtrler is DDZRoomController ddzRoomCtrler)
                return ddzRoomCtrler.BuildBalance1Model(cljData.LinksToAction());
            return null;
        }

        private static object BuildGameBalanceModel(object finishLinks, object fastNextLinks, object exitLinks)
            => RoomCtrler.BuildGameBalanceModel(require => (
                require switch {
                    "finish" => finishLinks, "next-game" => fastNextLinks, "exit-game" => exitLinks, _ => finishLinks
                }).OpenHyperlinks());

        private static object BuildFastNextGameModel(object data)
            => RoomCommDataBase.BuildNextGameModel(
                data.Get(Clj.Keyword("can-next-game?")).CastBool(false),
                nextGame => data.Get(Clj.Keyword(nextGame ? "on-next-game" : "on-skip")).OpenHyperlinks());

        private static object OnShowLegacyView(object a, object cljEvent) {
            var v = cljEvent.Get(KeyViewId);
            // Balance maps to OnShowBalance2 and big win to OnShowBalance1. Any other view id does
            // nothing and gives nil.
            if (KeyGameBalance.Equals(v)) RoomCtrler.OnShowBalance2();
            else if (KeyGameBigWin.Equals(v)) RoomCtrler.OnShowBalance1();
            return null;
        }

        private static object OnPerformStop(object system, object cljEvent)
        {
            var v = cljEvent.Get(KeyPerformId);
            // Only the game-finish perform produces an effect. RoomCtrler is resolved when each
            // action runs, not when the effect is built.
            if (KeyGameFinish.Equals(v)) return UIBridge.GameUI.MakeEffectAfterGameFinishPerform(system,
                () => RoomCtrler.ReturnToHome(),
                () => RoomCtrler.NextGame(),
                () => RoomCtrler.GameFinish());
            else return null;
        }
    }
}
