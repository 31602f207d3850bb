/// <summary>
/// Takes either a map or a seq of alternating keys and values, and returns a two-element vector:
/// the :syncing-legacy-game-entity-id value first, then the :db-entity value. The system map pairs
/// it with DbEntityLookup under :syncing-legacy-game, so the vector holds exactly the two keys that
/// entry reads.
/// </summary>
public class EntityIdAndDbEntityExtractor : clojure.lang.AFunction {
    /// <summary>
    /// Keywords are interned once, when the type is initialised, so every class here that interns
    /// the same name gets the same keyword instance.
    /// </summary>
    internal static readonly clojure.lang.Keyword SyncingLegacyGameEntityIdKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game-entity-id");
    internal static readonly clojure.lang.Keyword DbEntityKey = clojure.lang.Keyword.intern(null, "db-entity");
    /// <summary>
    /// The fields keep the vars, not their values. Each call reads the current root through
    /// getRawRoot, so a redefinition of seq? or seq takes effect without reloading this class.
    /// </summary>
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    /// <summary>
    /// Input is normalised first. A seq, such as keyword rest arguments, becomes a hash map built
    /// from alternating elements. Anything else, including a map or nil, is looked up directly.
    /// Example: (:syncing-legacy-game-entity-id 7 :db-entity d) becomes a map, and the method
    /// returns [7 d].
    /// </summary>
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)EntityIdAndDbEntityExtractor.SeqPredicateVar.getRawRoot()).invoke(input);
        // seq? normally returns a boxed bool. The non-bool branch applies Clojure truthiness,
        // where any non-null value counts as true, so another kind of result still picks a branch.
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)EntityIdAndDbEntityExtractor.SeqVar.getRawRoot()).invoke(input)) : input;
        // RT.get returns null for a missing key or a nil map. A missing value therefore appears as
        // nil in the vector instead of raising an error. A nil input gives [nil nil].
        var v_syncing_legacy_game_entity_id = clojure.lang.RT.get(map, EntityIdAndDbEntityExtractor.SyncingLegacyGameEntityIdKey);
        var v_db_entity = clojure.lang.RT.get(map, EntityIdAndDbEntityExtractor.DbEntityKey);
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(v_syncing_legacy_game_entity_id, v_db_entity);
    }
    
    /// <summary>
    /// This is the untyped IFn entry point. It forwards to invokeTyped so that typed and untyped
    /// callers get the same vector.
    /// </summary>
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    /// <summary>
    /// Reports support for exactly one argument, which matches the single-argument invoke override.
    /// </summary>
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}
/// <summary>
/// A two-argument function that answers whether the own seat won the syncing game. Both values come
/// from the map passed first. The second argument is accepted but never read.
/// </summary>
public class SelfWinPredicate : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Keyword SelfSeatIdKey = clojure.lang.Keyword.intern(null, "self-seat-id");
    /// <summary>
    /// game-self-win? is looked up through its var on every call, so the current definition is
    /// always the one used.
    /// </summary>
    internal static readonly clojure.lang.Var GameSelfWinVar = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "game-self-win?");
    
    public override object invoke(object funMap, object key) {
        var v_syncing_legacy_game = clojure.lang.RT.get(funMap, SelfWinPredicate.SyncingLegacyGameKey);
        var v_self_seat_id = clojure.lang.RT.get(funMap, SelfWinPredicate.SelfSeatIdKey);
        var game = v_syncing_legacy_game;
        // A nil game returns nil without calling game-self-win?, so that function is only ever
        // given a present game. The seat id is passed on even when it is nil.
        return object.ReferenceEquals(game, null) ? null : ((clojure.lang.IFn)SelfWinPredicate.GameSelfWinVar.getRawRoot()).invoke(game, v_self_seat_id);
    }
    
    /// <summary>
    /// Arity 2 matches invoke(funMap, key). Calls with one or three arguments report false.
    /// </summary>
    public override bool HasArity(int arg) {
        if (arg != 2)
            return false;
        return true;
    }
}
/// <summary>
/// Collects [syncing-legacy-game self-seat-id] in the same order SelfWinPredicate reads them. In
/// the system map it is the extractor paired with that predicate.
/// </summary>
public class SyncingLegacyGameSeatExtractor : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Keyword SelfSeatIdKey = clojure.lang.Keyword.intern(null, "self-seat-id");
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)SyncingLegacyGameSeatExtractor.SeqPredicateVar.getRawRoot()).invoke(input);
        // Uses the same seq-or-map normalisation as the other extractors. {:syncing-legacy-game g
        // :self-seat-id 2} yields [g 2]; a map holding only the game yields [g nil].
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SyncingLegacyGameSeatExtractor.SeqVar.getRawRoot()).invoke(input)) : input;
        var v_syncing_legacy_game = clojure.lang.RT.get(map, SyncingLegacyGameSeatExtractor.SyncingLegacyGameKey);
        var v_self_seat_id = clojure.lang.RT.get(map, SyncingLegacyGameSeatExtractor.SelfSeatIdKey);
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(v_syncing_legacy_game, v_self_seat_id);
    }
    
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}
/// <summary>
/// Reads :self-seat-id from the :syncing-game-room value in its first argument. The second argument
/// is ignored.
/// </summary>
public class SelfSeatIdGetter : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingGameRoomKey = clojure.lang.Keyword.intern(null, "syncing-game-room");
    internal static readonly clojure.lang.Keyword SelfSeatIdKey = clojure.lang.Keyword.intern(null, "self-seat-id");
    
    public override object invoke(object funMap, object key) {
        var v_syncing_game_room = clojure.lang.RT.get(funMap, SelfSeatIdGetter.SyncingGameRoomKey);
        // A keyword called as a function looks itself up in its argument. So a nil room, or a room
        // without the key, gives nil here without an explicit guard.
        return ((clojure.lang.IFn)SelfSeatIdGetter.SelfSeatIdKey).invoke(v_syncing_game_room);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 2)
            return false;
        return true;
    }
}
/// <summary>
/// A one-element extractor for :syncing-game-room, the only key SelfSeatIdGetter reads. It returns
/// [room], or [nil] when the key is absent.
/// </summary>
public class SyncingGameRoomSeatExtractor : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingGameRoomKey = clojure.lang.Keyword.intern(null, "syncing-game-room");
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)SyncingGameRoomSeatExtractor.SeqPredicateVar.getRawRoot()).invoke(input);
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SyncingGameRoomSeatExtractor.SeqVar.getRawRoot()).invoke(input)) : input;
        var v_syncing_game_room = clojure.lang.RT.get(map, SyncingGameRoomSeatExtractor.SyncingGameRoomKey);
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(v_syncing_game_room);
    }
    
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}
/// <summary>
/// Returns the :legacy-game-id of the syncing game. The system map registers it under
/// :syncing-legacy-game-id, so consumers ask for that key, not :legacy-game-id.
/// </summary>
public class LegacyGameIdGetter : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Keyword LegacyGameIdKey = clojure.lang.Keyword.intern(null, "legacy-game-id");
    
    public override object invoke(object funMap, object key) {
        var v_syncing_legacy_game = clojure.lang.RT.get(funMap, LegacyGameIdGetter.SyncingLegacyGameKey);
        // As with SelfSeatIdGetter, a nil game yields nil because a keyword lookup on nil returns
        // nil.
        return ((clojure.lang.IFn)LegacyGameIdGetter.LegacyGameIdKey).invoke(v_syncing_legacy_game);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 2)
            return false;
        return true;
    }
}
/// <summary>
/// The extractor paired with LegacyGameIdGetter. It returns [game] for that entry's single input
/// key.
/// </summary>
public class SyncingLegacyGameExtractor : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)SyncingLegacyGameExtractor.SeqPredicateVar.getRawRoot()).invoke(input);
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SyncingLegacyGameExtractor.SeqVar.getRawRoot()).invoke(input)) : input;
        var v_syncing_legacy_game = clojure.lang.RT.get(map, SyncingLegacyGameExtractor.SyncingLegacyGameKey);
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(v_syncing_legacy_game);
    }
    
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}
/// <summary>
/// Answers whether the syncing game was given up. Unlike SelfWinPredicate, it passes only the game
/// to game-give-up?, with no seat id.
/// </summary>
public class GiveUpPredicate : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Var GameGiveUpVar = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "game-give-up?");
    
    public override object invoke(object funMap, object key) {
        var v_syncing_legacy_game = clojure.lang.RT.get(funMap, GiveUpPredicate.SyncingLegacyGameKey);
        var game = v_syncing_legacy_game;
        // A missing game short-circuits to nil, which Clojure callers treat as false, so
        // game-give-up? never receives nil from this function.
        return object.ReferenceEquals(game, null) ? null : ((clojure.lang.IFn)GiveUpPredicate.GameGiveUpVar.getRawRoot()).invoke(game);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 2)
            return false;
        return true;
    }
}
/// <summary>
/// Behaves the same as SyncingLegacyGameExtractor, but a separate instance is created for the
/// :game-give-up? entry.
/// </summary>
public class SyncingLegacyGameSelector : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)SyncingLegacyGameSelector.SeqPredicateVar.getRawRoot()).invoke(input);
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SyncingLegacyGameSelector.SeqVar.getRawRoot()).invoke(input)) : input;
        var v_syncing_legacy_game = clojure.lang.RT.get(map, SyncingLegacyGameSelector.SyncingLegacyGameKey);
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(v_syncing_legacy_game);
    }
    
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}
/// <summary>
/// Reads :self-username out of the syncing game room found in the first argument. A missing room or
/// key gives nil, and the second argument goes unused.
/// </summary>
public class SelfUsernameGetter : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingGameRoomKey = clojure.lang.Keyword.intern(null, "syncing-game-room");
    internal static readonly clojure.lang.Keyword SelfUsernameKey = clojure.lang.Keyword.intern(null, "self-username");
    
    public override object invoke(object funMap, object key) {
        var v_syncing_game_room = clojure.lang.RT.get(funMap, SelfUsernameGetter.SyncingGameRoomKey);
        return ((clojure.lang.IFn)SelfUsernameGetter.SelfUsernameKey).invoke(v_syncing_game_room);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 2)
            return false;
        return true;
    }
}
/// <summary>
/// The extractor for SelfUsernameGetter. Its output has the same shape as
/// SyncingGameRoomSeatExtractor's: a one-element vector holding the room.
/// </summary>
public class SyncingGameRoomSelector : clojure.lang.AFunction {
    internal static readonly clojure.lang.Keyword SyncingGameRoomKey = clojure.lang.Keyword.intern(null, "syncing-game-room");
    internal static readonly clojure.lang.Var SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    
    public override clojure.lang.APersistentVector invokeTyped(object args) {
        object input = args;
        var isSeq = ((clojure.lang.IFn)SyncingGameRoomSelector.SeqPredicateVar.getRawRoot()).invoke(input);
        var map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SyncingGameRoomSelector.SeqVar.getRawRoot()).invoke(input)) : input;
        var v_syncing_game_room = clojure.lang.RT.get(map, SyncingGameRoomSelector.SyncingGameRoomKey);
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(v_syncing_game_room);
    }
    
    public override object invoke(object args) {
        return invokeTyped(args);
    }
    
    public override bool HasArity(int arg) {
        if (arg != 1)
            return false;
        return true;
    }
}

namespace nornerio.integrated_client {
    /// <summary>
    /// Builds the system map, in which entries read one another by key. :syncing-legacy-game reads
    /// :syncing-legacy-game-entity-id and :db-entity. :game-self-win? reads :syncing-legacy-game
    /// and :self-seat-id. :self-seat-id and :self-username read :syncing-game-room.
    /// :syncing-legacy-game-id and :game-give-up? read :syncing-legacy-game.
    /// </summary>
    public static class legacy_game_expr_41 {
        /// <summary>
        /// The zalnotia.fun-map vars and legacy-game-message-&gt;effect need roots before this
        /// runs. Otherwise getRawRoot returns an unbound placeholder and the invoke throws. For
        /// :event-fns, the handler's value is read once here and stored, so a later redefinition of
        /// that var does not reach the stored map.
        /// </summary>
        public static void DefineSystemMap() {
            // RT.var interns the var if it is absent, so the root can be bound even before the
            // namespace defines system-map itself.
            var systemMapVar = clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "system-map");
            // Every entry except :event-fns is built the same way. The function object goes to
            // fun-wrapper, that result goes to trace-wrapper with nil as its second argument, and
            // that goes to cache-wrapper together with the extractor that collects the keys the
            // function reads. mapUniqueKeys expects the keys to be distinct. The finished map is
            // passed to fun-map, and fun-map's result becomes the var's root.
            systemMapVar.bindRoot(((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map", "fun-map").getRawRoot()).invoke(
                clojure.lang.RT.mapUniqueKeys(
                    clojure.lang.Keyword.intern(null, "syncing-legacy-game-entity-id"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new SyncingLegacyGameGetter()
                            ), 
                            null
                        ), 
                        new DbKvVector()
                    ),
                    clojure.lang.Keyword.intern(null, "game-player-scores"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new PlayerScoresGetter()
                            ),
                            null
                        ),
                        new SyncingLegacyGameVector()
                    ),
                    clojure.lang.Keyword.intern(null, "syncing-game-room"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new SyncingGameRoomGetter()
                            ), 
                            null
                        ), 
                        new DbKvVectorCopy()
                    ),
                    clojure.lang.Keyword.intern(null, "syncing-legacy-game"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new DbEntityLookup()
                            ),
                            null
                        ),
                        new EntityIdAndDbEntityExtractor()
                    ),
                    clojure.lang.Keyword.intern(null, "game-self-win?"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new SelfWinPredicate()
                            ),
                            null
                        ),
                        new SyncingLegacyGameSeatExtractor()
                    ),
                    clojure.lang.Keyword.intern(null, "self-seat-id"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new SelfSeatIdGetter()
                            ),
                            null
                        ),
                        new SyncingGameRoomSeatExtractor()
                    ),
                    clojure.lang.Keyword.intern(null, "syncing-legacy-game-id"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new LegacyGameIdGetter()
                            ),
                            null        
                        ),
                        new SyncingLegacyGameExtractor()
                    ),
                    clojure.lang.Keyword.intern(null, "event-fns"), 
                        clojure.lang.RT.mapUniqueKeys(
                            clojure.lang.Keyword.intern("event-id", "legacy-game-message"), 
                            clojure.lang.RT.var("nornerio.integrated-client.legacy-game", "legacy-game-message->effect").getRawRoot()
                        ),
                    clojure.lang.Keyword.intern(null, "game-give-up?"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new GiveUpPredicate()
                            ),
                            null
                        ),
                        new SyncingLegacyGameSelector()
                    ),
                    clojure.lang.Keyword.intern(null, "self-username"), 
                    ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(
                        ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(
                            ((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(
                                new SelfUsernameGetter()
                            ),
                            null
                        ),
                        new SyncingGameRoomSelector()
                    )
                )
            ));
            // Sets the var's metadata to a map recording the source span, line, column and file of
            // the definition. It does not merge with metadata the var already carries.
            systemMapVar.setMeta(
                clojure.lang.RT.mapUniqueKeys(
                    clojure.lang.Keyword.intern(null, "source-span"), 
                        clojure.lang.RT.mapUniqueKeys(
                            clojure.lang.Keyword.intern(null, "start-line"), 
                            367, 
                            clojure.lang.Keyword.intern(null, "start-column"), 
                            2,
                            clojure.lang.Keyword.intern(null, "end-line"), 
                            379, 
                            clojure.lang.Keyword.intern(null, "end-column"), 
                            99
                        ), 
                    clojure.lang.Keyword.intern(null, "column"), 
                    2, 
                    clojure.lang.Keyword.intern(null, "line"), 
                    367, 
                    clojure.lang.Keyword.intern(null, "file"), 
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"
            ));
        }
    }
}
