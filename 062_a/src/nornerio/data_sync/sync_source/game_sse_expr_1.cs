/*
 * Defines the sync-source var for the game event stream, registers how its responses become
 * effects, and holds that effects function. game_sse_expr_0 binds a map whose support-op entry
 * describes the SSE request for :op-id/register-game-events. game_sse_expr_1 adds GameEventEffects
 * to the sync-resp-event->effects multimethod under that op id. GameEventEffects turns a
 * successful event into a :db-tx vector. It builds one GameStateUpdater per event and maps it over
 * each state to write, and that updater drops any state whose stored time is not older than now.
 */
using System;
using System.Linq;
using clojure.lang;
namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// (def sync-source ..): :op-id/register-game-events opens the user's game event stream (SSE)
    /// on the first game server.
    /// </summary>
    public static class game_sse_expr_0
        {
            public static void eval()
              {
                // GameSseServers is passed through fun-wrapper, then trace-wrapper with nil, then
                // cache-wrapper with GameSseServersDeps. Only the outermost result is stored.
                object servers = ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new GameSseServers()), null), new GameSseServersDeps());
                // This descriptor asks for the SSE network, the "game-events" api and the
                // record-compressed-clojure result decoder.
                object register = RT.mapUniqueKeys(Keyword.intern(null, "network"), Keyword.intern(null, "sse"), Keyword.intern(null, "api"), "game-events", Keyword.intern(null, "result-decoder"), Keyword.intern(null, "record-compressed-clojure"));
                Var v = RT.var(@"nornerio.data-sync.sync-source.game-sse", @"sync-source");
                // bindRoot replaces the var's root value, so evaluating this again swaps in a new
                // map with newly built servers.
                v.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "support-op"), RT.mapUniqueKeys(Keyword.intern(@"op-id", @"register-game-events"), register), Keyword.intern(null, "servers"), servers, Keyword.intern(null, "get-server"), new FirstGameSseServer()));
                v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The game event stream sync source"));
              }
        }
[Serializable]
    public static class game_sse_expr_1
        {
            
            /// <summary>
            /// Adding a method under a dispatch value that already has one replaces the earlier
            /// method.
            /// </summary>
            public static void eval()
              {
                ((MultiFn)RT.var(@"nornerio.data-sync.event", @"sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern(@"op-id", @"register-game-events"), new GameEventEffects());
              }
        }
}

[Serializable]
    public class GameEventEffects : AFunction {
        /// <summary>
        /// A game event of the user's stream moves the user's state on: a queue that succeeded
        /// leaves the queue and holds the games the event names; a game that finished or never
        /// started leaves the games the event names. Each state is written only when the event is
        /// newer than the one kept.
        /// </summary>
        public override object invoke(object system, object evt) {
            // A system that arrives as a seq of alternating keys and values, as keyword-style
            // arguments do, is rebuilt as a map so that RT.get works on it. Any other value is
            // used as it is.
            object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
            object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
            // A missing or false :sync-result yields nil, so the event produces no effects.
            if (!RT.booleanCast(RT.get(ev, SyncResult)))
                return null;
            object data = RT.get(ev, SyncData);
            object type = RT.get(data, EventType);
            // Only :in-games is carried over. If the data lacks it, the state written is
            // {:in-games nil}.
            object games = RT.mapUniqueKeys(InGames, RT.get(data, InGames));
            object updates;
            // Each entry of updates becomes one candidate write keyed by its state name. For
            // example, :queue-succ with in-games [g1] gives {:multi-queue-status {:in-queue
            // false}, :game-status {:in-games [g1]}}.
            if (RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(QueueSucc, type)))
                updates = RT.mapUniqueKeys(MultiQueueStatus, RT.mapUniqueKeys(Keyword.intern(null, "in-queue"), false), GameStatus, games);
            else if (RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(GameFinish, type)) || RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(GameNoStart, type)))
                updates = RT.mapUniqueKeys(GameStatus, games);
            else
                return null;
            object user = RT.get(ev, FromUser);
            GameStateUpdater update = new GameStateUpdater();
            // :f-now must hold a zero-argument function. It is called once, so every write from
            // this event carries the same time.
            update.now = ((IFn)RT.get(sys, FNow)).invoke();
            update.Key = user;
            // The time check reads the stored :time for each state key through the user's lookup
            // over :db-kv. A state with nothing stored reads as 0.
            update.Target = new TimeFallback() { Source = new UserStateLookup() { DbKv = RT.get(sys, DbKv), User = user } };
            // A nil result from the updater is dropped. With now 200, a stored :game-status time
            // of 150 and a stored :multi-queue-status time of 250, only [:db/assoc-in
            // [:game-status user] {:in-games [g1] :time 200}] remains. An equal time is also
            // dropped, because > is strict.
            object txs = ((IFn)FilterVar.getRawRoot()).invoke(IsSomeVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(update, updates));
            return RT.mapUniqueKeys(DbTx, PersistentVector.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(txs)));
        }
        /// <summary>
        /// Only the two-argument call (system, event) is reported as supported.
        /// </summary>
        public override bool HasArity(int _as) {
            if(_as != 2) {
            return false;
        }
        return true;
        }
        /// <summary>
        /// These keywords and vars are interned once by the static constructor below. invoke only
        /// reads them.
        /// </summary>
        internal static Keyword DbKv;
            internal static Keyword InGames;
            internal static Keyword StartLine;
            internal static Keyword SourceSpan;
            internal static Keyword GameStatus;
            internal static Keyword ScoreType;
            internal static Keyword FNow;
            internal static Keyword EventType;
            internal static Keyword SyncData;
            internal static Keyword GameMoneyChange;
            internal static Keyword FromUser;
            internal static Keyword Time;
            internal static Keyword EndColumn;
            internal static Keyword MultiQueueStatus;
            internal static Keyword Column;
            internal static Keyword DbAssocInKeyword;
            internal static Keyword SyncResult;
            internal static Keyword Line;
            internal static Keyword GameFinish;
            internal static Keyword QueueSucc;
            internal static Keyword EndLine;
            internal static Keyword StartColumn;
            internal static Keyword DbTx;
            internal static Keyword GameNoStart;
            internal static Var EqualVar;
            internal static Var SelectKeysVar;
            internal static Var NthVar;
            internal static Var FilterVar;
            internal static Var IsSeqVar;
            internal static Var KeysVar;
            internal static Var MapVar;
            internal static Var IsSomeVar;
            internal static Var GreaterThanVar;
            internal static Var SeqVar;
              static GameEventEffects() {
                DbKv = Keyword.intern(null, @"db-kv");
                InGames = Keyword.intern(null, @"in-games");
                StartLine = Keyword.intern(null, @"start-line");
                SourceSpan = Keyword.intern(null, @"source-span");
                GameStatus = Keyword.intern(null, @"game-status");
                ScoreType = Keyword.intern(null, @"score-type");
                FNow = Keyword.intern(null, @"f-now");
                EventType = Keyword.intern(@"event", @"type");
                SyncData = Keyword.intern(null, @"sync-data");
                GameMoneyChange = Keyword.intern(null, @"game-money-change");
                FromUser = Keyword.intern(null, @"from-user");
                Time = Keyword.intern(null, @"time");
                EndColumn = Keyword.intern(null, @"end-column");
                MultiQueueStatus = Keyword.intern(null, @"multi-queue-status");
                Column = Keyword.intern(null, @"column");
                DbAssocInKeyword = Keyword.intern(@"db", @"assoc-in");
                SyncResult = Keyword.intern(null, @"sync-result");
                Line = Keyword.intern(null, @"line");
                GameFinish = Keyword.intern(null, @"game-finish");
                QueueSucc = Keyword.intern(null, @"queue-succ");
                EndLine = Keyword.intern(null, @"end-line");
                StartColumn = Keyword.intern(null, @"start-column");
                DbTx = Keyword.intern(null, @"db-tx");
                GameNoStart = Keyword.intern(null, @"game-no-start");
                EqualVar = RT.var(@"clojure.core", @"=");
                SelectKeysVar = RT.var(@"clojure.core", @"select-keys");
                NthVar = RT.var(@"clojure.core", @"nth");
                FilterVar = RT.var(@"clojure.core", @"filter");
                IsSeqVar = RT.var(@"clojure.core", @"seq?");
                KeysVar = RT.var(@"clojure.core", @"keys");
                MapVar = RT.var(@"clojure.core", @"map");
                IsSomeVar = RT.var(@"clojure.core", @"some?");
                GreaterThanVar = RT.var(@"clojure.core", @">");
                SeqVar = RT.var(@"clojure.core", @"seq");
              }
        }
