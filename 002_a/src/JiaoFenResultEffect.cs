/*
 * Records a score-asking result against the legacy game entity being synced. invokeTyped reads
 * that entity id from the system and parses the dealer seat and asked score from message elements
 * 3 and 4. It returns a :db-tx whose single map attaches them under :jiao-fen-result to that
 * entity. invoke only forwards to invokeTyped.
 */
using clojure.lang;
public class JiaoFenResultEffect : AFunction
{
    static JiaoFenResultEffect()
    {
        SyncingLegacyGameEntityId = Keyword.intern(null, "syncing-legacy-game-entity-id");
        EntityId = Keyword.intern(null, "entity-id");
        AskedScore = Keyword.intern(null, "asked-score");
        JiaoFenResult = Keyword.intern(null, "jiao-fen-result");
        DbTx = Keyword.intern(null, "db-tx");
        DealerSeatId = Keyword.intern(null, "dealer-seat-id");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
        SeqVar = RT.var("clojure.core", "seq");
    }

    internal static Keyword SyncingLegacyGameEntityId;
    internal static Keyword EntityId;
    internal static Keyword AskedScore;
    internal static Keyword JiaoFenResult;
    internal static Keyword DbTx;
    internal static Keyword DealerSeatId;
    internal static Var NthVar;
    internal static Var SeqPredicateVar;
    internal static Var SafeParseLongVar;
    internal static Var SeqVar;

    public APersistentMap invokeTyped(object system, object message)
    {
        // A system passed as a seq of alternating keys and values becomes a hash map, so the
        // keyword lookup below works for either shape.
        object systemMap = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(system))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system))
            : system;
        // If the system has no :syncing-legacy-game-entity-id, the transaction is still built,
        // with a null :entity-id.
        object entityId = RT.get(systemMap, SyncingLegacyGameEntityId);
        IFn nth = (IFn)NthVar.getRawRoot();
        // nth's null default makes a message shorter than five elements give null here instead of
        // throwing.
        object dealerSeat = nth.invoke(message, 3L, null);
        object score = nth.invoke(message, 4L, null);
        IFn safeParseLong = (IFn)SafeParseLongVar.getRawRoot();
        object dealerSeatId = safeParseLong.invoke(dealerSeat);
        object askedScore = ((IFn)SafeParseLongVar.getRawRoot()).invoke(score);
        // For example, elements that parse to 2 and 3 yield {:dealer-seat-id 2 :asked-score 3}.
        IPersistentMap result = RT.mapUniqueKeys(DealerSeatId, dealerSeatId, AskedScore, askedScore);
        // Unlike the seat effects, the transaction entry here is a plain map rather than a
        // [:db/assoc-in ...] step vector.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, RT.vector(RT.mapUniqueKeys(EntityId, entityId, JiaoFenResult, result)));
    }

    public override object invoke(object system, object message)
    {
        return invokeTyped(system, message);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
