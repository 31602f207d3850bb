/*
 * Handles a clear-game-id event as a two-argument Clojure function over a design map and an event
 * map, and returns a map of effects. It first checks that the event's :game-id equals the design's
 * :design/real-time-game-id, or that no real-time id is set, and throws ex-info otherwise. If the
 * check passes, the result always has a :db-tx that sets the game-flow real-time-game-id to nil.
 * It also has either a :data-sync request for :op-id/in-games, when :design/in-game-id still
 * equals the real-time id, or a game-flow check-game-id event.
 */
using System;
using clojure.lang;

public class OnClearRealTimeGameIdHandler : AFunction {
    internal static Keyword GameIdKey;
    internal static Keyword DesignRealTimeGameIdKey;
    internal static Keyword EventIdKey;
    internal static Keyword ClearGameIdKey;
    internal static Keyword InGamesOpIdKey;
    internal static Keyword EventsKey;
    internal static Keyword RealTimeGameIdKey;
    internal static Keyword CheckGameIdKey;
    internal static Keyword DbAssocKey;
    internal static Keyword DataSyncKey;
    internal static Keyword DbTxKey;
    internal static Keyword OpIdKey;
    internal static Keyword DesignInGameIdKey;
    internal static Keyword GameFlowRealTimeGameIdKey;
    internal static Var MergeVar;
    internal static Var ExInfoVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;

    /// <summary>
    /// Keywords and var handles are resolved once per type, but invoke reads each var's root on
    /// every call, so a rebound root is picked up.
    /// </summary>
    static OnClearRealTimeGameIdHandler() {
        GameIdKey = Keyword.intern(null, "game-id");
        DesignRealTimeGameIdKey = Keyword.intern("design", "real-time-game-id");
        EventIdKey = Keyword.intern(null, "event-id");
        ClearGameIdKey = Keyword.intern(null, "clear-game-id");
        InGamesOpIdKey = Keyword.intern("op-id", "in-games");
        EventsKey = Keyword.intern(null, "events");
        RealTimeGameIdKey = Keyword.intern(null, "real-time-game-id");
        CheckGameIdKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "check-game-id");
        DbAssocKey = Keyword.intern("db", "assoc");
        DataSyncKey = Keyword.intern(null, "data-sync");
        DbTxKey = Keyword.intern(null, "db-tx");
        OpIdKey = Keyword.intern(null, "op-id");
        DesignInGameIdKey = Keyword.intern("design", "in-game-id");
        GameFlowRealTimeGameIdKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "real-time-game-id");
        MergeVar = RT.var("clojure.core", "merge");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public OnClearRealTimeGameIdHandler() {
    }

    public override object invoke(object designArg, object eventArg) {
        object design = designArg;
        object designIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
        // A seq argument of alternating keys and values is turned into a hash map, and a map or
        // nil is used as is, so RT.get works on either form; the seq (:design/real-time-game-id 7)
        // becomes {:design/real-time-game-id 7}.
        object designMap = (designIsSeq is bool ? (bool)designIsSeq : designIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)design)) : design;
        object realTimeGameId = RT.get(designMap, (object)DesignRealTimeGameIdKey);
        object inGameId = RT.get(designMap, (object)DesignInGameIdKey);
        object evt = eventArg;
        object eventIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(evt);
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)evt)) : evt;
        object gameId = RT.get(eventMap, (object)GameIdKey);
        IFn merge = (IFn)MergeVar.getRawRoot();
        object sameGame = ((IFn)EqualsVar.getRawRoot()).invoke(realTimeGameId, gameId);
        object sameGameTest = sameGame;
        // Clojure `or`: the state is valid when the ids are equal or when realTimeGameId is nil.
        // Real-time 5 with event 5 is valid, nil with 9 is valid, and 5 with 9 throws.
        object validState = (sameGame is bool ? (bool)sameGameTest : sameGameTest != null) ? sameGame : Util.identical(realTimeGameId, (object)null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        if (!(validState is bool ? (bool)validState : validState != null)) {
            // The ex-info data carries both ids under :real-time-game-id and :clear-game-id so the
            // mismatch can be inspected.
            throw (Exception)(object)((IFn)ExInfoVar.getRawRoot()).invoke((object)"Invalid state", (object)RT.mapUniqueKeys(new object[]{RealTimeGameIdKey, realTimeGameId, ClearGameIdKey, gameId}));
        }
        // Built before the branch because both outcomes include it: a vector holding one
        // [:db/assoc key nil] step.
        APersistentMap clearTx = (APersistentMap)(object)RT.mapUniqueKeys(new object[]{DbTxKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentVector)(object)RT.vector(new object[]{DbAssocKey, GameFlowRealTimeGameIdKey, null})})});
        object inGame = inGameId;
        object inGameTest = inGame;
        // Clojure `and`: a nil or false inGameId short-circuits to itself, and otherwise the
        // result is whether it equals realTimeGameId.
        object stillInGame = (inGame is bool ? (bool)inGameTest : inGameTest != null) ? (object)((IFn)EqualsVar.getRawRoot()).invoke(realTimeGameId, inGameId) : inGame;
        // Real-time 5 with in-game 5 adds the in-games sync, and in-game nil or 6 adds the
        // check-game-id event instead.
        return merge.invoke((object)clearTx, (object)((stillInGame is bool ? (bool)stillInGame : stillInGame != null) ? (APersistentMap)(object)RT.mapUniqueKeys(new object[]{DataSyncKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{OpIdKey, InGamesOpIdKey})})}) : (APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventIdKey, CheckGameIdKey})})})));
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
