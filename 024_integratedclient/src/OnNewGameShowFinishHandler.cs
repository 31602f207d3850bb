/*
 * Turns a new-game show-finish event into one follow-up game-flow clear-real-time-game-id event
 * that carries the same :game-id, and ignores the design argument. invokeTyped builds the result
 * map, and the untyped invoke only forwards to it.
 */
using clojure.lang;

public class OnNewGameShowFinishHandler : AFunction {
    internal static Keyword GameIdKey;
    internal static Keyword EventIdKey;
    internal static Keyword EventsKey;
    internal static Keyword ClearRealTimeGameIdKey;
    internal static Var SeqVar;
    internal static Var IsSeqVar;

    static OnNewGameShowFinishHandler() {
        GameIdKey = Keyword.intern(null, "game-id");
        EventIdKey = Keyword.intern(null, "event-id");
        EventsKey = Keyword.intern(null, "events");
        ClearRealTimeGameIdKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "clear-real-time-game-id");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public OnNewGameShowFinishHandler() {
    }

    public override APersistentMap invokeTyped(object design, object eventArg) {
        object evt = eventArg;
        object eventIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(evt);
        // A seq event is turned into a hash map first so :game-id can be read. A missing :game-id
        // is passed on as nil rather than rejected.
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)evt)) : evt;
        object gameId = RT.get(eventMap, (object)GameIdKey);
        // {:game-id 3} yields {:events [{:event-id <game-flow clear-real-time-game-id> :game-id
        // 3}]}.
        return (APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventIdKey, ClearRealTimeGameIdKey, GameIdKey, gameId})})});
    }

    public override object invoke(object design, object eventArg) {
        return (object)this.invokeTyped(design, eventArg);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
