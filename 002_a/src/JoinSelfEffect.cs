/*
 * Builds the whole :syncing-game-room value from a join message and ignores the system. Elements
 * 1, 2 and 3 become :room-id, :self-username and the parsed :self-seat-id. invoke only forwards to
 * invokeTyped.
 */
using clojure.lang;
public class JoinSelfEffect : AFunction
{
    static JoinSelfEffect()
    {
        SyncingGameRoom = Keyword.intern(null, "syncing-game-room");
        SelfSeatId = Keyword.intern(null, "self-seat-id");
        DbAssoc = Keyword.intern("db", "assoc");
        RoomId = Keyword.intern(null, "room-id");
        DbTx = Keyword.intern(null, "db-tx");
        SelfUsername = Keyword.intern(null, "self-username");
        NthVar = RT.var("clojure.core", "nth");
        SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    }

    internal static Keyword SyncingGameRoom;
    internal static Keyword SelfSeatId;
    internal static Keyword DbAssoc;
    internal static Keyword RoomId;
    internal static Keyword DbTx;
    internal static Keyword SelfUsername;
    internal static Var NthVar;
    internal static Var SafeParseLongVar;

    public APersistentMap invokeTyped(object system, object message)
    {
        IFn nth = (IFn)NthVar.getRawRoot();
        // nth's null default turns any element missing from a short message into a null value in
        // the room map.
        object roomId = nth.invoke(message, 1L, null);
        object username = nth.invoke(message, 2L, null);
        object seatId = nth.invoke(message, 3L, null);
        IPersistentMap room = RT.mapUniqueKeys(RoomId, roomId, SelfUsername, username, SelfSeatId, ((IFn)SafeParseLongVar.getRawRoot()).invoke(seatId));
        // Unlike the :db/assoc-in steps in the other seat effects, this :db/assoc step carries the
        // whole room map as one value.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, RT.vector(RT.vector(DbAssoc, SyncingGameRoom, room)));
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
