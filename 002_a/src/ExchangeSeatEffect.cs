/*
 * Moves the client's own seat when a seat-exchange message names that seat as the source. It reads
 * the current seat from the system and parses the from and to seats in the message. On a match it
 * returns a :db-tx with one :db/assoc-in step that sets [:syncing-game-room :self-seat-id] to the
 * new seat. Otherwise it returns null.
 */
using clojure.lang;
public class ExchangeSeatEffect : AFunction
{
    static ExchangeSeatEffect()
    {
        SyncingGameRoom = Keyword.intern(null, "syncing-game-room");
        DbAssocIn = Keyword.intern("db", "assoc-in");
        SelfSeatId = Keyword.intern(null, "self-seat-id");
        DbTx = Keyword.intern(null, "db-tx");
        EqualVar = RT.var("clojure.core", "=");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
        SeqVar = RT.var("clojure.core", "seq");
    }

    internal static Keyword SyncingGameRoom;
    internal static Keyword DbAssocIn;
    internal static Keyword SelfSeatId;
    internal static Keyword DbTx;
    internal static Var EqualVar;
    internal static Var NthVar;
    internal static Var SeqPredicateVar;
    internal static Var SafeParseLongVar;
    internal static Var SeqVar;

    public override object invoke(object system, object message)
    {
        // A system passed as a seq of alternating keys and values becomes a hash map, so the
        // keyword lookup below works for either shape.
        object systemMap = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(system))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system))
            : system;
        object selfSeatId = RT.get(systemMap, SelfSeatId);
        IFn nth = (IFn)NthVar.getRawRoot();
        // Elements 2 and 3 hold the from and to seats. The null third argument to nth makes a
        // short message yield null instead of throwing.
        object fromSeatId = nth.invoke(message, 2L, null);
        object toSeatId = nth.invoke(message, 3L, null);
        IFn safeParseLong = (IFn)SafeParseLongVar.getRawRoot();
        // The stored seat is compared with the parsed from seat, so an exchange involving other
        // seats returns null and changes nothing.
        if (!RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(selfSeatId, safeParseLong.invoke(fromSeatId))))
        {
            return null;
        }
        return RT.mapUniqueKeys(DbTx, RT.vector(RT.vector(DbAssocIn, RT.vector(SyncingGameRoom, SelfSeatId), ((IFn)SafeParseLongVar.getRawRoot()).invoke(toSeatId))));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
