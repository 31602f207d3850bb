/// <summary>
/// Handles the :op-id/game-latest case of the update-game multimethod. GameLatestMethod takes a
/// game and a delta, reads :ready, :managed, :latest-op, :countdown and :timestamp from the delta,
/// and folds them into the game. ReadyOperationFunction and ManagedOperationFunction are
/// one-argument functions that wrap a value as {:ready? v :timestamp t} or {:managed? v :timestamp
/// t}. GameLatestMethod builds a new one of each per call and sets its timestamp field before
/// passing it to update-vals-ex, so each wrapped value carries the delta's timestamp.
/// core_expr_29.eval registers the method; it must run after update-game holds a MultiFn, because
/// it casts the var's root to one.
/// </summary>
public class ReadyOperationFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimestampKeyword;
    internal static clojure.lang.Keyword ReadyPredicateKeyword;
    /// <summary>
    /// Assigned by GameLatestMethod right after construction. Until then it is null, and any map
    /// built would carry :timestamp nil.
    /// </summary>
    internal object timestamp;
    static ReadyOperationFunction() {
        TimestampKeyword = clojure.lang.Keyword.intern((string)null, "timestamp");
        ReadyPredicateKeyword = clojure.lang.Keyword.intern((string)null, "ready?");
    }
    public ReadyOperationFunction() {
    }
    /// <summary>
    /// Builds a two-entry map from the field's value at call time. For example, with timestamp 5,
    /// invoking on true yields {:ready? true :timestamp 5}.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object value) {
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ReadyPredicateKeyword, value, TimestampKeyword, timestamp});
    }
    public override object invoke(object value) {
        return invokeTyped(value);
    }
    /// <summary>
    /// Only the one-argument form is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Same shape as ReadyOperationFunction but keyed on :managed?. For example, value false with
/// timestamp 5 gives {:managed? false :timestamp 5}.
/// </summary>
public class ManagedOperationFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ManagedPredicateKeyword;
    internal static clojure.lang.Keyword TimestampKeyword;
    internal object timestamp;
    static ManagedOperationFunction() {
        ManagedPredicateKeyword = clojure.lang.Keyword.intern((string)null, "managed?");
        TimestampKeyword = clojure.lang.Keyword.intern((string)null, "timestamp");
    }
    public ManagedOperationFunction() {
    }
    public override clojure.lang.APersistentMap invokeTyped(object value) {
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{ManagedPredicateKeyword, value, TimestampKeyword, timestamp});
    }
    public override object invoke(object value) {
        return invokeTyped(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Multimethod body for :op-id/game-latest. The middle argument is ignored.
/// </summary>
public class GameLatestMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OfflineKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword ReadyKeyword;
    internal static clojure.lang.Keyword TimeoutPredicateKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword ManagedPredicateKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword OfflinePredicateKeyword;
    internal static clojure.lang.Keyword CountdownKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword LatestOpKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword ManagedKeyword;
    internal static clojure.lang.Keyword TimeoutKeyword;
    internal static clojure.lang.Keyword TimestampKeyword;
    internal static clojure.lang.Keyword ReadyPredicateKeyword;
    internal static clojure.lang.Var UpdateValsExVar;
    internal static clojure.lang.Var OpToGameOperationVar;
    internal static clojure.lang.Var MergeByTimestampVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var UpdateCountdownVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var UpdateGameOperationVar;
    internal static clojure.lang.Var MergeWithVar;
    /// <summary>
    /// Keywords and vars are resolved once per class. Each call reads the vars with getRawRoot, so
    /// a change to a var's root is seen, but thread-local bindings are not.
    /// </summary>
    static GameLatestMethod() {
        OfflineKeyword = clojure.lang.Keyword.intern((string)null, "offline");
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        ReadyKeyword = clojure.lang.Keyword.intern((string)null, "ready");
        TimeoutPredicateKeyword = clojure.lang.Keyword.intern((string)null, "timeout?");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        ManagedPredicateKeyword = clojure.lang.Keyword.intern((string)null, "managed?");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        OfflinePredicateKeyword = clojure.lang.Keyword.intern((string)null, "offline?");
        CountdownKeyword = clojure.lang.Keyword.intern((string)null, "countdown");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        LatestOpKeyword = clojure.lang.Keyword.intern((string)null, "latest-op");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        ManagedKeyword = clojure.lang.Keyword.intern((string)null, "managed");
        TimeoutKeyword = clojure.lang.Keyword.intern((string)null, "timeout");
        TimestampKeyword = clojure.lang.Keyword.intern((string)null, "timestamp");
        ReadyPredicateKeyword = clojure.lang.Keyword.intern((string)null, "ready?");
        UpdateValsExVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-vals-ex");
        OpToGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "op->game-operation");
        MergeByTimestampVar = clojure.lang.RT.@var("nornerio.card-game.core", "merge-by-timestamp");
        UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
        PartialVar = clojure.lang.RT.@var("clojure.core", "partial");
        UpdateCountdownVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-countdown");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        UpdateGameOperationVar = clojure.lang.RT.@var("nornerio.card-game.core", "update-game-operation");
        MergeWithVar = clojure.lang.RT.@var("clojure.core", "merge-with");
    }
    public GameLatestMethod() {
    }
    public override object invoke(object game, object _type, object delta) {
        // A delta given as a seq of alternating keys and values, such as (:ready r :timestamp 7),
        // becomes a hash map so the lookups below work either way. A delta that is not a seq is
        // used as it is.
        object source = delta;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(source);
        object deltaMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)source)) : source;
        // Any key missing from the delta reads as nil, and that nil is passed on unchanged.
        object ready = clojure.lang.RT.@get(deltaMap, (object)ReadyKeyword);
        object managed = clojure.lang.RT.@get(deltaMap, (object)ManagedKeyword);
        object latestOp = clojure.lang.RT.@get(deltaMap, (object)LatestOpKeyword);
        object countdown = clojure.lang.RT.@get(deltaMap, (object)CountdownKeyword);
        object timestamp = clojure.lang.RT.@get(deltaMap, (object)TimestampKeyword);
        clojure.lang.IFn updateReadyFn = (clojure.lang.IFn)UpdateValsExVar.getRawRoot();
        object readyValues = ready;
        // The timestamp must be set before update-vals-ex can invoke the function, because
        // invokeTyped reads the field each time it runs.
        ReadyOperationFunction readyFn = new ReadyOperationFunction();
        readyFn.timestamp = timestamp;
        // The function handed to update-vals-ex is the result of withMeta, which carries line and
        // column metadata.
        object readyUpdates = updateReadyFn.invoke(readyValues, (object)((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)readyFn).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)170, ColumnKeyword, (object)38, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)170, StartColumnKeyword, (object)38, EndLineKeyword, (object)170, EndColumnKeyword, (object)88})})));
        clojure.lang.IFn updateManagedFn = (clojure.lang.IFn)UpdateValsExVar.getRawRoot();
        object managedValues = managed;
        // Same pattern as for :ready, with its own function instance sharing the same timestamp.
        ManagedOperationFunction managedFn = new ManagedOperationFunction();
        managedFn.timestamp = timestamp;
        object managedUpdates = updateManagedFn.invoke(managedValues, (object)((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)managedFn).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)173, ColumnKeyword, (object)42, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)173, StartColumnKeyword, (object)42, EndLineKeyword, (object)173, EndColumnKeyword, (object)98})})));
        // Steps run innermost first. First, (update game :ready (partial merge-with
        // merge-by-timestamp) readyUpdates), then the same for :managed with managedUpdates. Next,
        // :offline and :timeout each go through update-vals-ex with merge-by-timestamp and
        // {:timestamp ts :offline? false} or {:timestamp ts :timeout? false}. Then
        // update-game-operation applies (op->game-operation latestOp), and finally
        // update-countdown applies countdown. merge-with calls merge-by-timestamp only for keys on
        // both sides; other keys are copied in as they are.
        return ((clojure.lang.IFn)UpdateCountdownVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateGameOperationVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke((object)((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(game, (object)ReadyKeyword, (object)((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), MergeByTimestampVar.getRawRoot()), readyUpdates), (object)ManagedKeyword, (object)((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), MergeByTimestampVar.getRawRoot()), managedUpdates), (object)OfflineKeyword, UpdateValsExVar.getRawRoot(), MergeByTimestampVar.getRawRoot(), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{TimestampKeyword, timestamp, OfflinePredicateKeyword, Magic.Constants.False})), (object)TimeoutKeyword, UpdateValsExVar.getRawRoot(), MergeByTimestampVar.getRawRoot(), (object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{TimestampKeyword, timestamp, TimeoutPredicateKeyword, Magic.Constants.False})), (object)((clojure.lang.IFn)OpToGameOperationVar.getRawRoot()).invoke(latestOp)), countdown);
    }
    /// <summary>
    /// Only the three-argument form (game, _type, delta) is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.card_game {
    public static class core_expr_29 {
        /// <summary>
        /// Casts the update-game root to MultiFn and adds this method under :op-id/game-latest. A
        /// later addMethod with the same dispatch value replaces it.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern("op-id", "game-latest"), (clojure.lang.IFn)new GameLatestMethod());
        }
    }
}
