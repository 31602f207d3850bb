/*
 * Moves the client to another room and seat from a swap message and ignores the system. Message
 * element 2 is the new room id and element 3 the seat. The returned :db-tx holds two :db/assoc-in
 * steps on :syncing-game-room, one for each key. invoke only forwards to invokeTyped.
 */
using clojure.lang;
public class SwapRoomEffect : AFunction
{
    static SwapRoomEffect()
    {
        SyncingGameRoom = Keyword.intern(null, "syncing-game-room");
        DbAssocIn = Keyword.intern("db", "assoc-in");
        SelfSeatId = Keyword.intern(null, "self-seat-id");
        RoomId = Keyword.intern(null, "room-id");
        DbTx = Keyword.intern(null, "db-tx");
        NthVar = RT.var("clojure.core", "nth");
        SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    }

    internal static Keyword SyncingGameRoom;
    internal static Keyword DbAssocIn;
    internal static Keyword SelfSeatId;
    internal static Keyword RoomId;
    internal static Keyword DbTx;
    internal static Var NthVar;
    internal static Var SafeParseLongVar;

    public APersistentMap invokeTyped(object system, object message)
    {
        IFn nth = (IFn)NthVar.getRawRoot();
        object roomId = nth.invoke(message, 2L, null);
        object seatId = nth.invoke(message, 3L, null);
        // The room id is stored as read while the seat is parsed, so the two values can differ in
        // type. Neither step depends on the current seat.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, RT.vector(
            RT.vector(DbAssocIn, RT.vector(SyncingGameRoom, RoomId), roomId),
            RT.vector(DbAssocIn, RT.vector(SyncingGameRoom, SelfSeatId), ((IFn)SafeParseLongVar.getRawRoot()).invoke(seatId))));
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
