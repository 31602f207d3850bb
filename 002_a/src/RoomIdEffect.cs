/*
 * Creates a new legacy game record when a room id message arrives. The system supplies two
 * functions under :db-new-entity-id and :current-game-type, which are called for a fresh entity id
 * and the game type. Message elements 1 and 2 give the room id and the legacy game id. invoke only
 * forwards to invokeTyped.
 */
using clojure.lang;
public class RoomIdEffect : AFunction
{
    static RoomIdEffect()
    {
        DbNewEntityId = Keyword.intern(null, "db-new-entity-id");
        SyncingLegacyGame = Keyword.intern(null, "syncing-legacy-game");
        EntityId = Keyword.intern(null, "entity-id");
        CurrentGameType = Keyword.intern(null, "current-game-type");
        GameType = Keyword.intern(null, "game-type");
        LegacyGameId = Keyword.intern(null, "legacy-game-id");
        DbAssoc = Keyword.intern("db", "assoc");
        RoomId = Keyword.intern(null, "room-id");
        DbTx = Keyword.intern(null, "db-tx");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    internal static Keyword DbNewEntityId;
    internal static Keyword SyncingLegacyGame;
    internal static Keyword EntityId;
    internal static Keyword CurrentGameType;
    internal static Keyword GameType;
    internal static Keyword LegacyGameId;
    internal static Keyword DbAssoc;
    internal static Keyword RoomId;
    internal static Keyword DbTx;
    internal static Var NthVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    public APersistentMap invokeTyped(object system, object message)
    {
        // A system passed as a seq of alternating keys and values becomes a hash map, so the
        // keyword lookups below work for either shape.
        object systemMap = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(system))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system))
            : system;
        // Both values are invoked below as zero-argument functions, so the system must hold
        // callables under these keys. A missing key leaves null and the call throws.
        object newEntityId = RT.get(systemMap, DbNewEntityId);
        object currentGameType = RT.get(systemMap, CurrentGameType);
        IFn nth = (IFn)NthVar.getRawRoot();
        object roomId = nth.invoke(message, 1L, null);
        object legacyGameId = nth.invoke(message, 2L, null);
        // The id is drawn once and reused in both transaction entries, so the pointer and the game
        // map name the same entity.
        object entityId = ((IFn)newEntityId).invoke();
        IPersistentMap game = RT.mapUniqueKeys(EntityId, entityId, LegacyGameId, legacyGameId, RoomId, roomId, GameType, ((IFn)currentGameType).invoke());
        // The :db-tx vector holds two entries: a [:db/assoc :syncing-legacy-game id] step and the
        // game map itself.
        return (APersistentMap)RT.mapUniqueKeys(DbTx, RT.vector(RT.vector(DbAssoc, SyncingLegacyGame, entityId), game));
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
