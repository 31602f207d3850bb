/*
 * Reacts to a perform stopping. When the perform's :perform-id is :perform-id/new-game-finish, it
 * returns a :game-flow/game-show-finish event tagged with the design's current
 * :design/real-time-game-id. Any other perform gets nil, so no effect follows. Both arguments go
 * through the same seq-to-map step before their keys are read.
 */
using clojure.lang;

public class OnPerformStopHandler : AFunction {
    internal static Keyword GameIdKey;
    internal static Keyword DesignRealTimeGameIdKey;
    internal static Keyword EventIdKey;
    internal static Keyword PerformIdKey;
    internal static Keyword EventsKey;
    internal static Keyword GameShowFinishKey;
    internal static Keyword NewGameFinishKey;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;

    static OnPerformStopHandler() {
        GameIdKey = Keyword.intern(null, "game-id");
        DesignRealTimeGameIdKey = Keyword.intern("design", "real-time-game-id");
        EventIdKey = Keyword.intern(null, "event-id");
        PerformIdKey = Keyword.intern(null, "perform-id");
        EventsKey = Keyword.intern(null, "events");
        GameShowFinishKey = Keyword.intern("game-flow", "game-show-finish");
        NewGameFinishKey = Keyword.intern("perform-id", "new-game-finish");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public OnPerformStopHandler() {
    }

    public override object invoke(object designArg, object performArg) {
        object design = designArg;
        object designIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
        // A seq design becomes a hash map, and a map or nil passes through unchanged.
        object designMap = (designIsSeq is bool ? (bool)designIsSeq : designIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)design)) : design;
        object realTimeGameId = RT.get(designMap, (object)DesignRealTimeGameIdKey);
        object perform = performArg;
        object performIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(perform);
        object performMap = (performIsSeq is bool ? (bool)performIsSeq : performIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)perform)) : perform;
        object performId = RT.get(performMap, (object)PerformIdKey);
        // Clojure = compares by value, so only that exact namespaced keyword matches. A nil or
        // different perform-id falls to the nil branch.
        object isNewGameFinish = ((IFn)EqualsVar.getRawRoot()).invoke((object)NewGameFinishKey, performId);
        // The game id comes from the design, not from the perform map. Perform-id
        // :perform-id/new-game-finish with real-time id 4 gives {:events [{:event-id
        // :game-flow/game-show-finish :game-id 4}]}.
        return (isNewGameFinish is bool ? (bool)isNewGameFinish : isNewGameFinish != null) ? (APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventIdKey, GameShowFinishKey, GameIdKey, realTimeGameId})})}) : null;
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
