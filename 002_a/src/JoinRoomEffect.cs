/*
 * Stores the client's seat when a join message carries the client's own username. It compares
 * :self-username from the system with message element 2. On a match it returns a :db-tx with one
 * :db/assoc-in step that sets [:syncing-game-room :self-seat-id] to the parsed element 3.
 * Otherwise it returns null.
 */
using clojure.lang;
public class JoinRoomEffect : AFunction
{
    static JoinRoomEffect()
    {
        SyncingGameRoom = Keyword.intern(null, "syncing-game-room");
        DbAssocIn = Keyword.intern("db", "assoc-in");
        SelfSeatId = Keyword.intern(null, "self-seat-id");
        DbTx = Keyword.intern(null, "db-tx");
        SelfUsername = Keyword.intern(null, "self-username");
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
    internal static Keyword SelfUsername;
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
        object selfUsername = RT.get(systemMap, SelfUsername);
        IFn nth = (IFn)NthVar.getRawRoot();
        object username = nth.invoke(message, 2L, null);
        object seatId = nth.invoke(message, 3L, null);
        // The username is compared as read, without parsing, so joins by other players return null
        // and change nothing.
        if (!RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(selfUsername, username)))
        {
            return null;
        }
        // Only the seat value is parsed, and the step path touches only :self-seat-id inside the
        // room.
        return RT.mapUniqueKeys(DbTx, RT.vector(RT.vector(DbAssocIn, RT.vector(SyncingGameRoom, SelfSeatId), ((IFn)SafeParseLongVar.getRawRoot()).invoke(seatId))));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
