/*
 * Builds and registers the game-flow definitions: a game-content value, the `sync-game-full` and
 * `on-sync-game-ops` functions, two connection-banner hyperlink maps, and the
 * `on-sse-connection-state-change` handler. Each `game_flow_expr_N.eval` interns one Var in the
 * game-flow namespace, binds its root and attaches metadata. The functions return effect maps made
 * of `:db-tx` (database assoc transactions), `:data-sync` (server requests keyed by `:op-id`) and
 * `:hyperlink` entries. The handlers look up their collaborators through Vars when they run, so
 * `on-sse-connection-state-change` needs `sync-game-full`, `sse-reconnecting` and `sse-recover`
 * bound before it is invoked. `sync-game-full` records the sequence number it syncs from, and
 * `on-sync-game-ops` later compares a result's sequence number against that record.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// Defines `game-flow-content`, whose root is a `SyncGameStep` instance rather than a function
    /// object built here.
    /// </summary>
    public static class game_flow_expr_8 {
        public static void eval() {
            // `withMeta` returns a new object carrying a map with `:rettag` set to nil, and the
            // Var is bound to that object instead of the plain instance.
            IObj gameFlowContent = ((IObj)new SyncGameStep()).withMeta(RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "rettag"), null}));
            Var gameFlowContentVar = RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-content");
            gameFlowContentVar.bindRoot(gameFlowContent);
            // The `:arglists` metadata describes the destructuring callers use: namespaced
            // `:card-game/keys` and `:design/keys` from a context map, followed by game-id, game,
            // operations and trigger-event. Together with `:doc` and the source-location entries,
            // it is metadata for tooling only and has no effect on behaviour.
            gameFlowContentVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(new object[]{
                            Keyword.intern("card-game", "keys"), RT.vector(new object[]{Symbol.intern((string)null, "f-game-start-info")}),
                            Keyword.intern("design", "keys"), RT.vector(new object[]{Symbol.intern((string)null, "showed-game-sn"), Symbol.intern((string)null, "showed-game-state"), Symbol.intern((string)null, "syncing-game-sn"), Symbol.intern((string)null, "f-advance-game")})}),
                        Symbol.intern((string)null, "game-id"), Symbol.intern((string)null, "game"), Symbol.intern((string)null, "operations"), Symbol.intern((string)null, "trigger-event")})}),
                Keyword.intern((string)null, "doc"), "牌局内容。从开局到结束，包括结算",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 159, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 236, Keyword.intern((string)null, "end-column"), 68}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 159,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}
namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// Pure function: given an effect map, it returns a new effect map that also records the sync
    /// start point in the database and queues the requests for a full game resync. It has no side
    /// effects of its own.
    /// </summary>
    public class SyncGameFullFunction : AFunction {
        internal static Keyword GameIdKey;
        internal static Keyword ServerUrlKey;
        internal static Keyword SyncingGameSnKey;
        internal static Keyword GameOpsOpKey;
        internal static Keyword GameMoneyChangesOpKey;
        internal static Keyword DbAssocKey;
        internal static Keyword GameLatestOpKey;
        internal static Keyword DataSyncKey;
        internal static Keyword SnKey;
        internal static Keyword DbTxKey;
        internal static Keyword OpIdKey;
        internal static Var UpdateVar;
        internal static Var ConcatVar;
        /// <summary>
        /// Keywords are interned once per type. The Vars are resolved by name here, but their roots
        /// are read on every call, so a later rebinding of `update` or `concat` is picked up.
        /// </summary>
        static SyncGameFullFunction() {
            GameIdKey = Keyword.intern((string)null, "game-id");
            ServerUrlKey = Keyword.intern((string)null, "server-url");
            // This namespaced keyword is the database key that `on-sync-game-ops` later resets to
            // nil. It differs from `:design/syncing-game-sn`, which that handler reads from its
            // context.
            SyncingGameSnKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "syncing-game-sn");
            GameOpsOpKey = Keyword.intern("op-id", "game-ops");
            GameMoneyChangesOpKey = Keyword.intern("op-id", "game-money-changes");
            DbAssocKey = Keyword.intern("db", "assoc");
            GameLatestOpKey = Keyword.intern("op-id", "game-latest");
            DataSyncKey = Keyword.intern((string)null, "data-sync");
            SnKey = Keyword.intern((string)null, "sn");
            DbTxKey = Keyword.intern((string)null, "db-tx");
            OpIdKey = Keyword.intern((string)null, "op-id");
            UpdateVar = RT.var("clojure.core", "update");
            ConcatVar = RT.var("clojure.core", "concat");
        }
        public SyncGameFullFunction() {
        }
        /// <summary>
        /// `effect` may be any map, or nil. `update` with `concat` appends to whatever `:db-tx` and
        /// `:data-sync` already hold, so earlier entries stay in front. For example, with effect
        /// `{:data-sync [{:op-id :op-id/in-games}]}`, game-id 7 and sync-sn-from 42, the result has
        /// `:db-tx ([:db/assoc ::syncing-game-sn 42])` and four `:data-sync` entries, with in-games
        /// first.
        /// </summary>
        public override object invoke(object effect, object gameId, object url, object syncSnFrom) {
            IFn update = (IFn)UpdateVar.getRawRoot();
            // `concat` on a missing key treats nil as empty, so the transaction list becomes just
            // this assoc when `effect` had no `:db-tx`. The result is a lazy sequence, not a
            // vector.
            object withDbTx = ((IFn)UpdateVar.getRawRoot()).invoke(effect, DbTxKey, ConcatVar.getRawRoot(), RT.vector(new object[]{RT.vector(new object[]{DbAssocKey, SyncingGameSnKey, syncSnFrom})}));
            // Three requests are appended after any existing data-sync entries: game ops from
            // syncSnFrom, the latest game state, and money changes, each of the game's server. Only
            // the ops request carries the sn.
            return update.invoke(withDbTx, DataSyncKey, ConcatVar.getRawRoot(), RT.vector(new object[]{
                RT.mapUniqueKeys(new object[]{OpIdKey, GameOpsOpKey, GameIdKey, gameId, ServerUrlKey, url, SnKey, syncSnFrom}),
                RT.mapUniqueKeys(new object[]{OpIdKey, GameLatestOpKey, GameIdKey, gameId, ServerUrlKey, url}),
                RT.mapUniqueKeys(new object[]{OpIdKey, GameMoneyChangesOpKey, GameIdKey, gameId, ServerUrlKey, url})}));
        }
        /// <summary>
        /// Only the 4-argument form is supported, matching the single `invoke` override.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 4) {
                return false;
            }
            return true;
        }
    }
}
namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_9 {
        public static void eval() {
            // Binds the root to one shared instance. The instance holds no per-call state, so
            // sharing it between callers is fine.
            Var syncGameFullVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sync-game-full");
            syncGameFullVar.bindRoot(new SyncGameFullFunction());
            syncGameFullVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{
                    RT.vector(new object[]{Symbol.intern((string)null, "effect"), Symbol.intern((string)null, "game-id"), Symbol.intern((string)null, "url"), Symbol.intern((string)null, "sync-sn-from")})}),
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 240, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 252, Keyword.intern((string)null, "end-column"), 56}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 240,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}
namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// Handles the result of the ops sync queued by `sync-game-full`. A result that does not match
    /// the sync in progress is ignored by returning nil. A matching result clears the in-progress
    /// marker and, on failure, schedules follow-up work.
    /// </summary>
    public class OnSyncGameOpsFunction : AFunction {
        internal static Keyword GameIdKey;
        internal static Keyword HyperlinkTypeKey;
        internal static Keyword RealTimeGameIdKey;
        internal static Keyword EventIdKey;
        internal static Keyword TimerTypeKey;
        internal static Keyword SyncDataKey;
        internal static Keyword TimerIdKey;
        internal static Keyword InGamesOpKey;
        internal static Keyword EventsKey;
        internal static Keyword TimeKey;
        internal static Keyword FromEffectKey;
        internal static Keyword CheckGameAfterOpsFailKey;
        internal static Keyword FlowSyncingGameSnKey;
        internal static Keyword DesignSyncingGameSnKey;
        internal static Keyword SyncResultKey;
        internal static Keyword ReasonKey;
        internal static Keyword CheckGameIdKey;
        internal static Keyword DbAssocKey;
        internal static Keyword DataSyncKey;
        internal static Keyword HyperlinkKey;
        internal static Keyword SnKey;
        internal static Keyword GameNotExistKey;
        internal static Keyword DbTxKey;
        internal static Keyword FRealTimeKey;
        internal static Keyword OpIdKey;
        internal static Keyword InGameIdKey;
        internal static Var MergeVar;
        internal static Var SeqVar;
        internal static Var PlusVar;
        internal static Var EqualsVar;
        internal static Var SeqPredVar;
        /// <summary>
        /// Two distinct syncing-game-sn keywords are interned here: the game-flow one is written by
        /// this handler, and the `:design` one is read from the context.
        /// </summary>
        static OnSyncGameOpsFunction() {
            GameIdKey = Keyword.intern((string)null, "game-id");
            HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
            RealTimeGameIdKey = Keyword.intern("design", "real-time-game-id");
            EventIdKey = Keyword.intern((string)null, "event-id");
            TimerTypeKey = Keyword.intern("hyperlink.type", "timer");
            SyncDataKey = Keyword.intern((string)null, "sync-data");
            TimerIdKey = Keyword.intern((string)null, "timer-id");
            InGamesOpKey = Keyword.intern("op-id", "in-games");
            EventsKey = Keyword.intern((string)null, "events");
            TimeKey = Keyword.intern((string)null, "time");
            FromEffectKey = Keyword.intern((string)null, "from-effect");
            CheckGameAfterOpsFailKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "check-game-after-ops-fail");
            FlowSyncingGameSnKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "syncing-game-sn");
            DesignSyncingGameSnKey = Keyword.intern("design", "syncing-game-sn");
            SyncResultKey = Keyword.intern((string)null, "sync-result");
            ReasonKey = Keyword.intern((string)null, "reason");
            CheckGameIdKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "check-game-id");
            DbAssocKey = Keyword.intern("db", "assoc");
            DataSyncKey = Keyword.intern((string)null, "data-sync");
            HyperlinkKey = Keyword.intern((string)null, "hyperlink");
            SnKey = Keyword.intern((string)null, "sn");
            GameNotExistKey = Keyword.intern((string)null, "game-not-exist");
            DbTxKey = Keyword.intern((string)null, "db-tx");
            FRealTimeKey = Keyword.intern((string)null, "f-real-time");
            OpIdKey = Keyword.intern((string)null, "op-id");
            InGameIdKey = Keyword.intern("design", "in-game-id");
            MergeVar = RT.var("clojure.core", "merge");
            SeqVar = RT.var("clojure.core", "seq");
            PlusVar = RT.var("clojure.core", "+");
            EqualsVar = RT.var("clojure.core", "=");
            SeqPredVar = RT.var("clojure.core", "seq?");
        }
        public OnSyncGameOpsFunction() {
        }
        /// <summary>
        /// Returns either nil or a map. The map always holds the `:db-tx` that clears the syncing
        /// marker, plus at most one follow-up: a timer `:hyperlink` or an in-games `:data-sync`.
        /// </summary>
        public override object invoke(object context, object result) {
            // This mirrors map destructuring: a seq argument, such as keyword-style arguments, is
            // turned into a hash map first, and any other value is passed to `RT.get` unchanged.
            // As a result, nil yields nil for every key.
            object contextIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(context);
            object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
            object realTimeGameId = RT.get(contextMap, RealTimeGameIdKey);
            object inGameId = RT.get(contextMap, InGameIdKey);
            object syncingGameSn = RT.get(contextMap, DesignSyncingGameSnKey);
            // `f-real-time` is expected to be a zero-argument function. It is only called on the
            // failure path when the game still exists.
            object fRealTime = RT.get(contextMap, FRealTimeKey);
            object resultIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(result);
            object resultMap = (resultIsSeq is bool ? (bool)resultIsSeq : resultIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)result)) : result;
            object syncResult = RT.get(resultMap, SyncResultKey);
            object syncData = RT.get(resultMap, SyncDataKey);
            object fromEffect = RT.get(resultMap, FromEffectKey);
            object isCurrentSync;
            // A nil or false syncing sn short-circuits to that same falsy value. Otherwise both
            // the result's `:sn` and `:game-id`, read from its `from-effect`, must equal the
            // context's syncing sn and real-time game id. For example, syncing sn 42 with
            // from-effect `{:sn 42 :game-id 7}` matches only while real-time-game-id is 7. An sn
            // of 41 gives false.
            if (!(syncingGameSn is bool ? (bool)syncingGameSn : syncingGameSn != null)) {
                isCurrentSync = syncingGameSn;
            } else {
                // The keyword is invoked as a lookup function, so a nil `from-effect` gives a nil
                // sn. That fails the equality unless the syncing sn is itself nil, which the
                // branch above already excludes.
                object snMatches = ((IFn)EqualsVar.getRawRoot()).invoke(syncingGameSn, ((IFn)SnKey).invoke(fromEffect));
                isCurrentSync = (snMatches is bool ? (bool)snMatches : snMatches != null) ? ((IFn)EqualsVar.getRawRoot()).invoke(realTimeGameId, ((IFn)GameIdKey).invoke(fromEffect)) : snMatches;
            }
            object effect;
            // A stale or unrelated result produces no effect at all, and the syncing marker is
            // left as it is.
            if (!(isCurrentSync is bool ? (bool)isCurrentSync : isCurrentSync != null)) {
                effect = null;
            } else {
                IFn merge = (IFn)MergeVar.getRawRoot();
                // Resets the game-flow syncing-game-sn in the database to nil. That is the same
                // key `sync-game-full` set when the sync started.
                IPersistentMap clearSyncing = RT.mapUniqueKeys(new object[]{DbTxKey, RT.vector(new object[]{RT.vector(new object[]{DbAssocKey, FlowSyncingGameSnKey, null})})});
                IPersistentMap followUp;
                // A `sync-result` of nil or false counts as failure. Any other value counts as
                // success and leads only to the clearing transaction.
                if (!(syncResult is bool ? (bool)syncResult : syncResult != null)) {
                    // The failure reason is read from `sync-data`. Only the exact keyword
                    // `:game-not-exist` takes the in-game branch. Every other reason, including a
                    // missing one, schedules a retry check.
                    object gameGone = ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)ReasonKey).invoke(syncData), GameNotExistKey);
                    if (!(gameGone is bool ? (bool)gameGone : gameGone != null)) {
                        // Schedules a timer hyperlink with id `::check-game-after-ops-fail` that
                        // fires a `::check-game-id` event. Its time is `f-real-time` plus 2000;
                        // for example, 100000 becomes 102000.
                        followUp = RT.mapUniqueKeys(new object[]{HyperlinkKey, RT.mapUniqueKeys(new object[]{
                            HyperlinkTypeKey, TimerTypeKey,
                            TimerIdKey, CheckGameAfterOpsFailKey,
                            TimeKey, ((IFn)PlusVar.getRawRoot()).invoke(((IFn)fRealTime).invoke(), 2000L),
                            EventsKey, RT.vector(new object[]{RT.mapUniqueKeys(new object[]{EventIdKey, CheckGameIdKey})})})});
                    } else {
                        // An in-games sync is requested only when in-game-id is truthy and equal
                        // to the real-time game id. If it is missing or different, there is no
                        // follow-up and only the marker is cleared.
                        object isInGame = (inGameId is bool ? (bool)inGameId : inGameId != null) ? ((IFn)EqualsVar.getRawRoot()).invoke(realTimeGameId, inGameId) : inGameId;
                        followUp = (isInGame is bool ? (bool)isInGame : isInGame != null) ? RT.mapUniqueKeys(new object[]{DataSyncKey, RT.vector(new object[]{RT.mapUniqueKeys(new object[]{OpIdKey, InGamesOpKey})})}) : null;
                    }
                } else {
                    followUp = null;
                }
                // `merge` ignores a nil second argument, so the result is then exactly
                // `clearSyncing`. The follow-up keys never include `:db-tx`, so nothing is
                // overwritten.
                effect = merge.invoke(clearSyncing, followUp);
            }
            return effect;
        }
        /// <summary>
        /// Only the 2-argument form, context and result, is supported.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 2) {
                return false;
            }
            return true;
        }
    }
}
namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_10 {
        public static void eval() {
            // Binds the shared `on-sync-game-ops` instance. Its metadata records the context keys
            // under `:design/keys` plus `f-real-time`, and the result keys sync-result, sync-data
            // and from-effect.
            Var onSyncGameOpsVar = RT.var("nornerio.integrated-client.design.game.game-flow", "on-sync-game-ops");
            onSyncGameOpsVar.bindRoot(new OnSyncGameOpsFunction());
            onSyncGameOpsVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(new object[]{
                            Keyword.intern("design", "keys"), RT.vector(new object[]{Symbol.intern((string)null, "real-time-game-id"), Symbol.intern((string)null, "in-game-id"), Symbol.intern((string)null, "syncing-game-sn")}),
                            Keyword.intern((string)null, "keys"), RT.vector(new object[]{Symbol.intern((string)null, "f-real-time")})}),
                        RT.mapUniqueKeys(new object[]{
                            Keyword.intern((string)null, "keys"), RT.vector(new object[]{Symbol.intern((string)null, "sync-result"), Symbol.intern((string)null, "sync-data"), Symbol.intern((string)null, "from-effect")})})})}),
                Keyword.intern((string)null, "doc"), "同步完成后，清空状态。若同步失败：\n  - 若游戏已过期，则检查一下in-game-id（若也是过期数据，则发起in-game同步）\n  - 否则，2秒后再检查一次游戏状态（再次同步）。",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 254, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 272, Keyword.intern((string)null, "end-column"), 81}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 254,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
    /// <summary>
    /// `sse-reconnecting` is a constant hyperlink map for the `network-bad` bridge view, carrying a
    /// user-facing message. The state-change handler appends it when the connection enters
    /// `:reconnecting`.
    /// </summary>
    public static class game_flow_expr_11 {
        public static void eval() {
            Var sseReconnectingVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sse-reconnecting");
            sseReconnectingVar.bindRoot(RT.mapUniqueKeys(new object[]{
                Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"),
                Keyword.intern((string)null, "bridge-view-id"), Keyword.intern("bridge-view-id", "network-bad"),
                Keyword.intern((string)null, "message"), "与服务器连接断开，正在尝试重连..."}));
            sseReconnectingVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 274, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 277, Keyword.intern((string)null, "end-column"), 42}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 274,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
    /// <summary>
    /// `sse-recover` targets the same `network-bad` bridge view with `:active` false. The handler
    /// appends it when a reconnect succeeds.
    /// </summary>
    public static class game_flow_expr_12 {
        public static void eval() {
            Var sseRecoverVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sse-recover");
            sseRecoverVar.bindRoot(RT.mapUniqueKeys(new object[]{
                Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"),
                Keyword.intern((string)null, "bridge-view-id"), Keyword.intern("bridge-view-id", "network-bad"),
                Keyword.intern((string)null, "active"), Magic.Constants.False}));
            sseRecoverVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 279, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 282, Keyword.intern((string)null, "end-column"), 27}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 279,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}
namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// Turns an SSE connection state change into an effect. It always stores the new status, adds a
    /// banner hyperlink on entering or leaving reconnecting, and triggers a full game resync after
    /// a successful reconnect while a real-time game is set.
    /// </summary>
    public class OnSseConnectionStateChangeFunction : AFunction {
        internal static Keyword ReconnectingKey;
        internal static Keyword RealTimeGameIdKey;
        internal static Keyword SseStatusKey;
        internal static Keyword InGamesOpKey;
        internal static Keyword NewKey;
        internal static Keyword ConnectedKey;
        internal static Keyword ServerUrlKey;
        internal static Keyword FGameStartInfoKey;
        internal static Keyword FGameByIdKey;
        internal static Keyword DbAssocKey;
        internal static Keyword DataSyncKey;
        internal static Keyword ShowedGameSnKey;
        internal static Keyword HyperlinkKey;
        internal static Keyword DbTxKey;
        internal static Keyword OpIdKey;
        internal static Keyword OldKey;
        internal static Var SyncGameFullVar;
        internal static Var SseRecoverVar;
        internal static Var IncVar;
        internal static Var SseReconnectingVar;
        internal static Var UpdateVar;
        internal static Var ConcatVar;
        internal static Var AssocVar;
        internal static Var SeqVar;
        internal static Var EqualsVar;
        internal static Var SeqPredVar;
        static OnSseConnectionStateChangeFunction() {
            ReconnectingKey = Keyword.intern((string)null, "reconnecting");
            RealTimeGameIdKey = Keyword.intern("design", "real-time-game-id");
            SseStatusKey = Keyword.intern((string)null, "sse-status");
            InGamesOpKey = Keyword.intern("op-id", "in-games");
            NewKey = Keyword.intern((string)null, "new");
            ConnectedKey = Keyword.intern((string)null, "connected");
            ServerUrlKey = Keyword.intern((string)null, "server-url");
            FGameStartInfoKey = Keyword.intern("card-game", "f-game-start-info");
            FGameByIdKey = Keyword.intern("card-game", "f-game-by-id");
            DbAssocKey = Keyword.intern("db", "assoc");
            DataSyncKey = Keyword.intern((string)null, "data-sync");
            ShowedGameSnKey = Keyword.intern("design", "showed-game-sn");
            HyperlinkKey = Keyword.intern((string)null, "hyperlink");
            DbTxKey = Keyword.intern((string)null, "db-tx");
            OpIdKey = Keyword.intern((string)null, "op-id");
            OldKey = Keyword.intern((string)null, "old");
            SyncGameFullVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sync-game-full");
            SseRecoverVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sse-recover");
            IncVar = RT.var("clojure.core", "inc");
            SseReconnectingVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sse-reconnecting");
            UpdateVar = RT.var("clojure.core", "update");
            ConcatVar = RT.var("clojure.core", "concat");
            AssocVar = RT.var("clojure.core", "assoc");
            SeqVar = RT.var("clojure.core", "seq");
            EqualsVar = RT.var("clojure.core", "=");
            SeqPredVar = RT.var("clojure.core", "seq?");
        }
        public OnSseConnectionStateChangeFunction() {
        }
        /// <summary>
        /// `change` carries `:old` and `:new` states. The context supplies the current game, the
        /// last shown sequence number, and the two card-game lookup functions.
        /// </summary>
        public override object invoke(object context, object change) {
            object contextIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(context);
            object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
            object realTimeGameId = RT.get(contextMap, RealTimeGameIdKey);
            object showedGameSn = RT.get(contextMap, ShowedGameSnKey);
            object fGameById = RT.get(contextMap, FGameByIdKey);
            object fGameStartInfo = RT.get(contextMap, FGameStartInfoKey);
            object changeIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(change);
            object changeMap = (changeIsSeq is bool ? (bool)changeIsSeq : changeIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)change)) : change;
            object oldState = RT.get(changeMap, OldKey);
            object newState = RT.get(changeMap, NewKey);
            // `recovered` is truthy only for the exact transition from `:reconnecting` to
            // `:connected`. A transition from `:reconnecting` to any other state gives false.
            object wasReconnecting = ((IFn)EqualsVar.getRawRoot()).invoke(ReconnectingKey, oldState);
            object recovered = (wasReconnecting is bool ? (bool)wasReconnecting : wasReconnecting != null) ? ((IFn)EqualsVar.getRawRoot()).invoke(ConnectedKey, newState) : wasReconnecting;
            // The status is recorded for every change, including repeats of the same state.
            IPersistentMap statusEffect = RT.mapUniqueKeys(new object[]{DbTxKey, RT.vector(new object[]{RT.vector(new object[]{DbAssocKey, SseStatusKey, newState})})});
            object isReconnecting = ((IFn)EqualsVar.getRawRoot()).invoke(ReconnectingKey, newState);
            // `concat` onto the missing `:hyperlink` key starts a sequence holding the
            // reconnecting banner. The new state cannot be both `:reconnecting` and `:connected`,
            // so at most one of the two banners is added.
            object withReconnecting = (isReconnecting is bool ? (bool)isReconnecting : isReconnecting != null) ? ((IFn)UpdateVar.getRawRoot()).invoke(statusEffect, HyperlinkKey, ConcatVar.getRawRoot(), RT.vector(new object[]{SseReconnectingVar.getRawRoot()})) : statusEffect;
            object withRecover = (recovered is bool ? (bool)recovered : recovered != null) ? ((IFn)UpdateVar.getRawRoot()).invoke(withReconnecting, HyperlinkKey, ConcatVar.getRawRoot(), RT.vector(new object[]{SseRecoverVar.getRawRoot()})) : withReconnecting;
            // A resync needs both a recovery and a truthy real-time game id. Recovering with no
            // game only records the status and removes the banner.
            object shouldSync = (recovered is bool ? (bool)recovered : recovered != null) ? realTimeGameId : recovered;
            object effect;
            if (!(shouldSync is bool ? (bool)shouldSync : shouldSync != null)) {
                effect = withRecover;
            } else {
                IFn syncGameFull = (IFn)SyncGameFullVar.getRawRoot();
                // `assoc` sets `:data-sync` to an in-games request. `sync-game-full` then appends
                // its three game requests after it, so in-games comes first.
                object withInGames = ((IFn)AssocVar.getRawRoot()).invoke(withRecover, DataSyncKey, RT.vector(new object[]{RT.mapUniqueKeys(new object[]{OpIdKey, InGamesOpKey})}));
                // The server url is found by looking up the game through `f-game-by-id` and then
                // asking `f-game-start-info` for `:server-url` from that game. Both functions must
                // be present in the context on this path.
                object serverUrl = ((IFn)fGameStartInfo).invoke(((IFn)fGameById).invoke(realTimeGameId), ServerUrlKey);
                // The sync resumes after the last shown step. For example, showed-game-sn 41 gives
                // 42. A nil or false sn gives 0, while an sn of 0 is truthy and gives 1.
                object syncSnFrom = (showedGameSn is bool ? (bool)showedGameSn : showedGameSn != null) ? ((IFn)IncVar.getRawRoot()).invoke(showedGameSn) : (object)0L;
                // The result carries the status, the recover banner, the syncing-sn transaction
                // and four data-sync requests.
                effect = syncGameFull.invoke(withInGames, realTimeGameId, serverUrl, syncSnFrom);
            }
            return effect;
        }
        /// <summary>
        /// Only the 2-argument form, context and change, is supported.
        /// </summary>
        public override bool HasArity(int arity) {
            if (arity != 2) {
                return false;
            }
            return true;
        }
    }
}
namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_13 {
        public static void eval() {
            // Binds the shared handler instance. Its metadata lists the `:design` and `:card-game`
            // context keys and the old/new change keys.
            Var onSseConnectionStateChangeVar = RT.var("nornerio.integrated-client.design.game.game-flow", "on-sse-connection-state-change");
            onSseConnectionStateChangeVar.bindRoot(new OnSseConnectionStateChangeFunction());
            onSseConnectionStateChangeVar.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{
                    RT.vector(new object[]{
                        RT.mapUniqueKeys(new object[]{
                            Keyword.intern("design", "keys"), RT.vector(new object[]{Symbol.intern((string)null, "real-time-game-id"), Symbol.intern((string)null, "showed-game-sn")}),
                            Keyword.intern("card-game", "keys"), RT.vector(new object[]{Symbol.intern((string)null, "f-game-by-id"), Symbol.intern((string)null, "f-game-start-info")})}),
                        RT.mapUniqueKeys(new object[]{
                            Keyword.intern((string)null, "keys"), RT.vector(new object[]{Symbol.intern((string)null, "old"), Symbol.intern((string)null, "new")})})})}),
                Keyword.intern((string)null, "doc"), "重连成功后，发起同步。\n  极端情况下，此时游戏有可能已结束，SSE不会再有数据，只能http查询。",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), 284, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 304, Keyword.intern((string)null, "end-column"), 36}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 284,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}
