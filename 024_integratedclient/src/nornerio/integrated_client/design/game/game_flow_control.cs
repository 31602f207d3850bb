/*
 * Turns a game's stored data into effect maps for the game flow: :events to emit, :db-tx steps, a
 * data-sync request or a hyperlink. GameFlowControl handles one update. For a game other than the
 * real-time one, it decides whether to join that game. For the real-time game, it checks expiry
 * through game-expired-reason, passes stateless data straight out, and otherwise calls
 * GameFlowContentVar and adds a ready event when needed. SyncGameStep replays sorted ops on top of
 * the shown state by chaining f-advance-game over each move, and falls back to sync-game-full on a
 * gap. The eval classes bind these functions to vars, which are resolved by name at call time, and
 * build game-flow's system map from cached queries and event handlers.
 */
using clojure.lang;

/// <summary>
/// Body of game-flow-control. Decides from the game's data (not from the event alone, the data may
/// be ahead of it) whether the game is joined, not started, expired, ready, or has new content.
/// </summary>
public partial class GameFlowControl
{
    /// <summary>
    /// Clojure truthiness: only null and a boxed false count as false, so 0, empty strings and
    /// empty collections are all true.
    /// </summary>
    static bool Truthy(object x)
    {
        return x is bool ? (bool)x : x != null;
    }

    public override object invoke(object ctxArg, object gameId, object eventArg)
    {
        // Keyword arguments passed as a seq are turned into a map of alternating keys and values,
        // and an odd count makes the creation throw; a map is used as it is. The event gets the
        // same treatment on the next line.
        object ctx = Truthy(((IFn)SeqQueryVar.getRawRoot()).invoke(ctxArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
        object @event = Truthy(((IFn)SeqQueryVar.getRawRoot()).invoke(eventArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(eventArg)) : eventArg;
        object realTimeGameId = RT.get(ctx, RealTimeGameIdKey);
        object sceneReady = RT.get(ctx, NewGameSceneReadyKey);
        object fGameById = RT.get(ctx, GameByIdKey);
        object fGameStartInfo = RT.get(ctx, GameStartInfoKey);
        object updateType = RT.get(@event, UpdateTypeKey);
        // A nil or false game id ends here with null, meaning no effects; fGameById has been read
        // from ctx but is not called yet.
        if (!Truthy(gameId))
        {
            return null;
        }
        object game = ((IFn)fGameById).invoke(gameId);
        // When no game is real-time yet, realTimeGameId is nil and never equals a truthy gameId,
        // so every game starts on this branch.
        if (!Truthy(((IFn)EqualsVar.getRawRoot()).invoke(gameId, realTimeGameId)))
        {
            // Another game than the one shown: joined once it has start data; a game that will not
            // start is only reported.
            if (Truthy(RT.get(game, GameNoStartKey)) || Truthy(((IFn)EqualsVar.getRawRoot()).invoke(GameNoStartKey, updateType)))
            {
                return RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, GameJoinedButNoStartKey, GameIdKey, gameId)));
            }
            // The game is joined once it has a truthy :game-start or QueueSuccKey entry, or an
            // :in-game key at all, even one holding nil; without any of these, null waits for a
            // later update.
            if (!Truthy(RT.get(game, GameStartKey)) && !Truthy(RT.get(game, QueueSuccKey)) && !Truthy(((IFn)ContainsVar.getRawRoot()).invoke(game, InGameKey)))
            {
                return null;
            }
            // The game shown before it leaves no perform behind: the new game's timelines (keyed by sn) start afresh.
            object joined = RT.mapUniqueKeys(
                DbTxKey, RT.vector(RT.vector(DbAssocKey, RealTimeGameIdNsKey, gameId), RT.vector(DbAssocKey, ShowedGameKey, RT.mapUniqueKeys(GameIdKey, gameId)), RT.vector(DbAssocKey, LastPerformKey, null), RT.vector(DbAssocInKey, RT.vector(PerformKey, NewGameFinishKey), null)),
                DataSyncKeyword, RT.vector(RT.mapUniqueKeys(OpIdKey, OpReadyKey, GameIdKey, gameId, ServerUrlKey, ((IFn)fGameStartInfo).invoke(game, ServerUrlKey))));
            // The join map always carries the db-tx and the data-sync request. If the new game's
            // scene is already ready, an event asking for a new game query is added; otherwise a
            // hyperlink from game-scene-link is added to open the scene first.
            return Truthy(sceneReady)
                ? ((IFn)AssocVar.getRawRoot()).invoke(joined, EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, GameJoinedAndSceneReadyKey, GameIdKey, gameId, NewGameQueryKey, true)))
                : ((IFn)AssocVar.getRawRoot()).invoke(joined, HyperlinkKey, RT.vector(((IFn)RT.var("nornerio.integrated-client.design.game.game-flow", "game-scene-link").getRawRoot()).invoke(ctx, gameId, game)));
        }
        // From here on, gameId is the real-time game. Expiry is checked before anything else, so
        // an expired game emits only the expired event with its reason, even on a ready update.
        object reason = ((IFn)RT.var("nornerio.integrated-client.design.game.game-flow", "game-expired-reason").getRawRoot()).invoke(game);
        if (Truthy(reason))
        {
            return RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, GameExpiredKey, GameIdKey, gameId, ReasonKey, reason)));
        }
        // Stateless data goes out as it is stored, with the update's delta that the perform reads; money changes of both sources
        // share one store key.
        object dataKey = Truthy(((IFn)EqualsVar.getRawRoot()).invoke(GameMoneyChangesKey, updateType)) ? GameMoneyChangeKey : updateType;
        // Example: an update of type GameMoneyChangesKey becomes dataKey GameMoneyChangeKey, and
        // the event carries the game's GameMoneyChangeKey entry as :state plus the event's :delta.
        // These three kinds skip GameFlowContentVar and the ready event; any other type, nil
        // included, falls through.
        if (Truthy(((IFn)EqualsVar.getRawRoot()).invoke(GameMoneyChangeKey, dataKey)) || Truthy(((IFn)EqualsVar.getRawRoot()).invoke(CountdownKey, dataKey)) || Truthy(((IFn)EqualsVar.getRawRoot()).invoke(ManagedKey, dataKey)))
        {
            return RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, NewGameDataKey, GameIdKey, gameId, UpdateTypeKey, dataKey, StateKey, RT.get(game, dataKey), DeltaKey, RT.get(@event, DeltaKey))));
        }
        // Content is built for every remaining update, with the game's GameOperationKey entry as
        // the operations and the incoming event passed along.
        object content = ((IFn)GameFlowContentVar.getRawRoot()).invoke(ctx, gameId, game, RT.get(game, GameOperationKey), @event);
        if (Truthy(((IFn)EqualsVar.getRawRoot()).invoke(ReadyKey, updateType)) || Truthy(((IFn)EqualsVar.getRawRoot()).invoke(OpReadyKey, updateType)))
        {
            object ready = RT.vector(RT.mapUniqueKeys(EventIdKey, GameReadyKey, GameIdKey, gameId));
            // The game-ready event goes first, followed by any events content already had; when
            // content or its events are nil, into leaves just the ready event.
            return ((IFn)AssocVar.getRawRoot()).invoke(content, EventsKey, ((IFn)RT.var("clojure.core", "into").getRawRoot()).invoke(ready, RT.get(content, EventsKey)));
        }
        return content;
    }

    internal static readonly Keyword InGameKey = Keyword.intern(null, "in-game");
    /// <summary>
    /// Used only in the join tx: last-perform is set to nil, and [PerformKey NewGameFinishKey] is
    /// the assoc-in path that is also set to nil.
    /// </summary>
    internal static readonly Keyword LastPerformKey = Keyword.intern("nornerio.integrated-client.design.game.game-perform", "last-perform");
    internal static readonly Keyword PerformKey = Keyword.intern("nornerio.perform", "perform");
    internal static readonly Keyword NewGameFinishKey = Keyword.intern("perform-id", "new-game-finish");
    internal static readonly Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
    internal static readonly Keyword DeltaKey = Keyword.intern(null, "delta");
}

/// <summary>
/// Body of game-flow-content: shows a game not shown yet from its start state (its setup, sn 0), then
/// advances the shown state over the game's operations that follow the shown sn, one new-game-state
/// event each. A gap in the sns starts a full sync instead; nothing
/// moves while a sync is pending.
/// </summary>
public class SyncGameStep : AFunction
{
    internal static Keyword FGameStartInfoKey = Keyword.intern("card-game", "f-game-start-info");
    internal static Keyword ShowedGameSnKey = Keyword.intern("design", "showed-game-sn");
    internal static Keyword ShowedGameStateKey = Keyword.intern("design", "showed-game-state");
    /// <summary>
    /// A truthy syncing sn makes invoke return null at once, whatever the ops hold.
    /// </summary>
    internal static Keyword SyncingGameSnKey = Keyword.intern("design", "syncing-game-sn");
    /// <summary>
    /// A ctx function that takes a state and a move and returns the next state; invoke chains it
    /// over each op's :op.
    /// </summary>
    internal static Keyword FAdvanceGameKey = Keyword.intern("design", "f-advance-game");
    internal static Keyword ShowedGameKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "showed-game");
    internal static Keyword ServerUrlKey = Keyword.intern(null, "server-url");
    internal static Keyword StateKey = Keyword.intern(null, "state");
    internal static Keyword SnKey = Keyword.intern(null, "sn");
    internal static Keyword PosKey = Keyword.intern(null, "pos");
    internal static Keyword OpKey = Keyword.intern(null, "op");
    internal static Keyword MoveKey = Keyword.intern(null, "move");
    internal static Keyword ActKey = Keyword.intern(null, "act");
    internal static Keyword SetupKey = Keyword.intern(null, "setup");
    internal static Keyword GameIdKey = Keyword.intern(null, "game-id");
    internal static Keyword EventIdKey = Keyword.intern(null, "event-id");
    internal static Keyword EventsKey = Keyword.intern(null, "events");
    internal static Keyword DbTxKey = Keyword.intern(null, "db-tx");
    internal static Keyword DbAssocKey = Keyword.intern("db", "assoc");
    internal static Keyword NewGameStateKey = Keyword.intern("game-flow", "new-game-state");
    /// <summary>
    /// The Var object is captured when the class loads, but its root is read on each call, so
    /// sync-game-full may be bound later.
    /// </summary>
    internal static Var SyncGameFullVar = RT.var("nornerio.integrated-client.design.game.game-flow", "sync-game-full");
    internal static Var SortByVar = RT.var("clojure.core", "sort-by");
    internal static Var ValsVar = RT.var("clojure.core", "vals");
    internal static Var IncVar = RT.var("clojure.core", "inc");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal static Var LessEqVar = RT.var("clojure.core", "<=");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var SeqQueryVar = RT.var("clojure.core", "seq?");

    static bool Truthy(object x)
    {
        return x is bool ? (bool)x : x != null;
    }

    public override object invoke(object ctxArg, object gameId, object game, object operations, object triggerEvent)
    {
        object ctx = Truthy(((IFn)SeqQueryVar.getRawRoot()).invoke(ctxArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
        object showedSn = RT.get(ctx, ShowedGameSnKey);
        object syncingSn = RT.get(ctx, SyncingGameSnKey);
        IFn fStartInfo = (IFn)RT.get(ctx, FGameStartInfoKey);
        IFn fAdvance = (IFn)RT.get(ctx, FAdvanceGameKey);
        if (Truthy(syncingSn))
        {
            return null;
        }
        // A game already on screen resumes from its shown state; otherwise the state comes from
        // the start info's :state and is announced as the setup event below.
        object state = Truthy(showedSn) ? RT.get(ctx, ShowedGameStateKey) : fStartInfo.invoke(game, StateKey);
        object prevSn = showedSn;
        ITransientCollection events = PersistentVector.EMPTY.asTransient();
        if (!Truthy(showedSn))
        {
            // Nothing shown yet: the game is first shown from its start state, as its setup (sn 0).
            events = events.conj(RT.mapUniqueKeys(EventIdKey, NewGameStateKey, GameIdKey, gameId, SnKey, 0L, MoveKey, RT.mapUniqueKeys(ActKey, SetupKey), StateKey, state));
            // With prevSn at 0, the first op accepted must have sn 1.
            prevSn = 0L;
        }
        // operations is a map whose values are the ops, and they are sorted by :sn ascending. A
        // nil map gives no ops, so only the setup event, if any, is produced.
        for (ISeq s = RT.seq(((IFn)SortByVar.getRawRoot()).invoke(SnKey, ((IFn)ValsVar.getRawRoot()).invoke(operations))); s != null; s = s.next())
        {
            object op = s.first();
            object sn = RT.get(op, SnKey);
            // Ops at or below the last sn are either already shown or duplicates of one just
            // taken, and they are skipped.
            if (Truthy(prevSn) && Truthy(((IFn)LessEqVar.getRawRoot()).invoke(sn, prevSn)))
            {
                continue;
            }
            if (Truthy(prevSn) && !Truthy(((IFn)EqualsVar.getRawRoot()).invoke(sn, ((IFn)IncVar.getRawRoot()).invoke(prevSn))))
            {
                // A missing sn: the shown ops stop here; with nothing shown yet, sync from the gap.
                if (RT.count(events) > 0)
                {
                    // When nothing was shown before, the setup event is already in events, so a
                    // gap stops here too; a full sync is returned only when a shown game's first
                    // new op is out of sequence. Example: shown sn 4 with ops 3, 4, 5 and 7: 3 and
                    // 4 are skipped, 5 is shown, and 7 stops the loop, leaving sn 5 as shown.
                    break;
                }
                // Example: shown sn 4 with first new op 6: sync-game-full gets an empty map, the
                // game id, the start info's :server-url and sn 5, and its result is returned
                // instead of any events.
                return ((IFn)SyncGameFullVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, gameId, fStartInfo.invoke(game, ServerUrlKey), ((IFn)IncVar.getRawRoot()).invoke(prevSn));
            }
            object move = RT.get(op, OpKey);
            // Each op's state is computed from the one before, so events stay in sn order and the
            // last state is the one written below.
            state = fAdvance.invoke(state, move);
            events = events.conj(RT.mapUniqueKeys(EventIdKey, NewGameStateKey, GameIdKey, gameId, SnKey, sn, PosKey, RT.get(op, PosKey), MoveKey, move, StateKey, state));
            prevSn = sn;
        }
        object evs = events.persistent();
        // Null when nothing new was found, so no db write happens.
        if (RT.count(evs) == 0)
        {
            return null;
        }
        // Records the last sn taken and its state under showed-game, replacing the whole value;
        // the join in GameFlowControl writes only :game-id there.
        return RT.mapUniqueKeys(
            DbTxKey, RT.vector(RT.vector(DbAssocKey, ShowedGameKey, RT.mapUniqueKeys(GameIdKey, gameId, SnKey, prevSn, StateKey, state))),
            EventsKey, evs);
    }

    public override bool HasArity(int n)
    {
        // Only the five-argument call is reported as supported.
        return n == 5;
    }
}

/// <summary>
/// Why a joined game can no longer be shown: :dissolved, or the :reason (game-not-exist) of a
/// failed ready, ops or latest request; nil while the game is fine.
/// </summary>
public class GameExpiredReasonFn : AFunction
{
    internal static Keyword InvalidReadyKey = Keyword.intern(null, "invalid-ready");
    internal static Keyword InvalidGameOpsKey = Keyword.intern(null, "invalid-game-ops");
    internal static Keyword InvalidGameLatestKey = Keyword.intern(null, "invalid-game-latest");
    internal static Keyword DissolvedKey = Keyword.intern(null, "dissolved?");
    internal static Keyword DissolvedReason = Keyword.intern(null, "dissolved");
    internal static Keyword ReasonKey = Keyword.intern(null, "reason");
    internal static Keyword GameNotExistKey = Keyword.intern(null, "game-not-exist");

    public override object invoke(object game)
    {
        object invalidReady = RT.get(game, InvalidReadyKey);
        object dissolved = RT.get(invalidReady, DissolvedKey);
        // A dissolved invalid ready wins over every game-not-exist reason. RT.get on a missing
        // entry yields null, so a game with no invalid-ready falls through.
        if (dissolved is bool ? (bool)dissolved : dissolved != null)
        {
            return DissolvedReason;
        }
        // The keys are checked in this order and the first match returns; any other :reason value
        // is ignored. Example: {:invalid-game-ops {:reason :game-not-exist}} returns
        // :game-not-exist.
        foreach (Keyword k in new[] { InvalidReadyKey, InvalidGameOpsKey, InvalidGameLatestKey })
        {
            if (Util.equiv(GameNotExistKey, RT.get(RT.get(game, k), ReasonKey)))
            {
                return GameNotExistKey;
            }
        }
        // Null means the game can still be shown, which GameFlowControl reads as no expiry.
        return null;
    }

    public override bool HasArity(int n)
    {
        return n == 1;
    }
}

/// <summary>
/// The hyperlink that opens a joined game's scene; game-flow hears back through scene-loaded.
/// </summary>
public class GameSceneLinkFn : AFunction
{
    internal static Keyword HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    internal static Keyword HyperlinkGameKey = Keyword.intern("hyperlink.type", "game");
    internal static Keyword GameIdKey = Keyword.intern(null, "game-id");
    internal static Keyword GameTypeKey = Keyword.intern(null, "game-type");
    internal static Keyword FromGameFlowKey = Keyword.intern(null, "from-game-flow");
    internal static Keyword FGameStartInfoKey = Keyword.intern("card-game", "f-game-start-info");
    internal static Keyword FieldKey = Keyword.intern(null, "field");
    internal static Keyword GameTypeAttrKey = Keyword.intern("game", "type");
    internal static Keyword ServerNameKey = Keyword.intern("server", "name");
    internal static Keyword FieldNameKey = Keyword.intern("field", "name");

    /// <summary>The game's type and field (from its start info) as the game link's opener reads them: :game/type, :server/name, :field.</summary>
    public override object invoke(object ctx, object gameId, object game)
    {
        object gameType = ((IFn)RT.get(ctx, FGameStartInfoKey)).invoke(game, GameTypeKey);
        object field = ((IFn)RT.get(ctx, FGameStartInfoKey)).invoke(game, FieldKey);
        // The game type appears under both :game-type and :game/type, and :server/name is the
        // field's :field/name, which is nil when the field has none; :from-game-flow is always
        // true.
        return RT.mapUniqueKeys(HyperlinkTypeKey, HyperlinkGameKey, GameIdKey, gameId, GameTypeKey, gameType, GameTypeAttrKey, gameType, ServerNameKey, RT.get(field, FieldNameKey), FieldKey, field, FromGameFlowKey, true);
    }

    public override bool HasArity(int n)
    {
        return n == 3;
    }
}

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_5
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game.game-flow", "game-expired-reason");
            v.bindRoot(new GameExpiredReasonFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "game")) }), Keyword.intern(null, "doc"), "Why a joined game can no longer be shown (:dissolved or :game-not-exist), nil while it can."));
        }
    }

    public static class game_flow_expr_6
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game.game-flow", "game-scene-link");
            v.bindRoot(new GameSceneLinkFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern("card-game", "keys"), RT.vector(Symbol.intern(null, "f-game-start-info"))), Symbol.intern(null, "game-id"), Symbol.intern(null, "game")) }), Keyword.intern(null, "doc"), "The hyperlink that opens a joined game's scene."));
        }
    }

    public static class game_flow_expr_7
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game.game-flow", "game-flow-control");
            // game-flow-control resolves game-expired-reason and game-scene-link by name on each
            // call, so those vars, bound by game_flow_expr_5 and game_flow_expr_6, must be bound
            // before it is first invoked.
            v.bindRoot(new global::GameFlowControl());
            // The arglists only document the destructuring; invoke itself reads the keys from ctx
            // and from the event.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern("design", "keys"), RT.vector(Symbol.intern(null, "real-time-game-id"), Symbol.intern(null, "new-game-scene-ready")), Keyword.intern("card-game", "keys"), RT.vector(Symbol.intern(null, "f-game-by-id"), Symbol.intern(null, "f-game-start-info")), Keyword.intern(null, "as"), Symbol.intern(null, "ctx")), Symbol.intern(null, "game-id"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "update-type")))) }), Keyword.intern(null, "doc"), "Game flow control: from a game's data, joins it, reports no-start, expiry and ready, and moves its content on.", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"));
        }
    }

    public static class game_flow_expr_24
    {
        static object Query(IFn get, IFn deps)
        {
            IFn cache = (IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot();
            IFn trace = (IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot();
            IFn fun = (IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot();
            // fun-wrapper wraps the getter first, trace-wrapper wraps that with a null second
            // argument, and cache-wrapper wraps the result with the dependency input.
            return cache.invoke(trace.invoke(fun.invoke(get), null), deps);
        }

        static object Fn(string name)
        {
            // The root is read when the system map is built, so each handler var must already be
            // bound, and a later rebinding is not seen.
            return RT.var("nornerio.integrated-client.design.game.game-flow", name).getRawRoot();
        }

        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game.game-flow", "system-map");
            // The showed-game-sn, syncing-game-sn and showed-game-state entries sit under the same
            // design keys that SyncGameStep reads from its ctx. event-fns maps each incoming event
            // or op id to its handler.
            v.bindRoot(RT.mapUniqueKeys(
                Keyword.intern("design", "real-time-game-id"), Query(new global::GetRealTimeGameId(), new global::DbKvKeyVector()),
                Keyword.intern("design", "new-game-scene-ready"), Query(new global::GetNewGameSceneReady(), new global::NewGameSceneReadyInput()),
                Keyword.intern("design", "syncing-game-sn"), Query(new global::GetSyncingGameSn(), new global::SyncingGameSnInput()),
                Keyword.intern("design", "showed-game-sn"), Query(new global::GetShowedGameSn(), new global::ShowedGameSnInput()),
                Keyword.intern("design", "showed-game-id"), Query(new global::GetShowedGameById(), new global::ShowedGameIdInput()),
                Keyword.intern("design", "showed-game-state"), Query(new global::GetShowedGameState(), new global::ShowedGameStateInput()),
                Keyword.intern(null, "event-fns"), RT.mapUniqueKeys(
                    Keyword.intern("event-id", "game-updated"), Fn("on-game-updated"),
                    Keyword.intern("nornerio.integrated-client.design.game.game-flow", "check-game-id"), Fn("on-check-game-id"),
                    Keyword.intern("op-id", "game-ops"), Fn("on-sync-game-ops"),
                    Keyword.intern("event-id", "sse-connection-state-change"), Fn("on-sse-connection-state-change"),
                    Keyword.intern("event-id", "scene-loaded"), Fn("on-scene-loaded"),
                    Keyword.intern("event-id", "scene-unloaded"), Fn("on-scene-unloaded"),
                    Keyword.intern("event-id", "perform-stop"), Fn("on-perform-stop"),
                    Keyword.intern("game-flow", "game-show-finish"), Fn("on-new-game-show-finish"),
                    Keyword.intern("nornerio.integrated-client.design.game.game-flow", "clear-real-time-game-id"), Fn("on-clear-real-time-game-id"))));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "game-flow's system map: the shown game's state from the db, and its event fns."));
        }
    }
}
