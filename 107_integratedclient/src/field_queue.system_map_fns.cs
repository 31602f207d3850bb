/*
 * Reads values for the field-queue design out of a signals map, using two kinds of small Clojure
 * functions. The two-argument classes ignore their second argument. Each pulls a value either by
 * calling the signals' db-kv entry with a namespaced keyword, or by passing map entries to
 * functions bound to vars in the field-queue namespace. Each two-argument class is followed by a
 * one-argument class that picks the same keys from its argument and returns them in a vector, in
 * the order its neighbour reads them. The one-argument classes accept either a map or a seq of
 * alternating keys and values.
 */
using clojure.lang;

/// <summary>
/// Returns the entrance-model-core value held in db-kv. db-kv must be present and callable, because
/// it is cast to IFn and invoked with the namespaced keyword; a nil value makes the invoke throw.
/// </summary>
public class EntranceModelCoreAccessor : AFunction
{
    internal static Keyword EntranceModelCoreKey;
    internal static Keyword DbKvKey;

    /// <summary>
    /// Keywords are interned once here. db-kv is an unqualified key of the signals map, while the
    /// key looked up inside it carries the field-queue namespace.
    /// </summary>
    static EntranceModelCoreAccessor()
    {
        EntranceModelCoreKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "entrance-model-core");
        DbKvKey = Keyword.intern(null, "db-kv");
    }

    public override object invoke(object signals, object _)
    {
        // The second parameter is never read; only the db-kv entry of the first argument matters.
        object db_kv = RT.get(signals, DbKvKey);
        return ((IFn)(db_kv)).invoke(EntranceModelCoreKey);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Selects exactly the one key EntranceModelCoreAccessor reads, returned as a one-element vector.
/// </summary>
public class DbKvAccessor : AFunction
{
    internal static Keyword DbKvKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static DbKvAccessor()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        // The vars are resolved once, but getRawRoot is called on every invocation, so the current
        // root binding of seq? and seq is always used.
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        // seq? is true only for seqs such as lists, not for maps or vectors. So a seq of keyword
        // arguments is turned into a hash map of its alternating keys and values, and anything
        // else is looked up as given.
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        // The test on is_seq is Clojure truthiness: only nil and false count as false. Example:
        // the list (:db-kv x) becomes {:db-kv x} and the result is [x]. A map without :db-kv gives
        // [nil], since RT.get yields nil for a missing key.
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object db_kv = RT.get(arg_map, DbKvKey);
        return (APersistentVector)RT.vector(new object[] { db_kv });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Looks up the field-queue namespaced field-history inside db-kv. This is a different key from
/// design/field-history, which LastQueueFieldSelector reads straight from the signals.
/// </summary>
public class FieldHistoryAccessor : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword FieldHistoryKey;

    static FieldHistoryAccessor()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        FieldHistoryKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "field-history");
    }

    public override object invoke(object signals, object _)
    {
        object db_kv = RT.get(signals, DbKvKey);
        return ((IFn)(db_kv)).invoke(FieldHistoryKey);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [db-kv], the only key FieldHistoryAccessor reads, using the same map-or-seq
/// destructuring as DbKvAccessor.
/// </summary>
public class DbKvSelector : AFunction
{
    internal static Keyword DbKvKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static DbKvSelector()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object db_kv = RT.get(arg_map, DbKvKey);
        return (APersistentVector)RT.vector(new object[] { db_kv });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Takes the on-going ids stored in db-kv and keeps only those that filter-invalid-field-ids
/// accepts against design/game-field-map from the signals.
/// </summary>
public class OnGoingFieldIds : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword OnGoingKey;
    internal static Keyword GameFieldMapKey;
    internal static Var FilterInvalidFieldIdsVar;

    static OnGoingFieldIds()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        OnGoingKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "on-going");
        GameFieldMapKey = Keyword.intern("design", "game-field-map");
        FilterInvalidFieldIdsVar = RT.var("nornerio.integrated-client.design.field-queue", "filter-invalid-field-ids");
    }

    public override object invoke(object signals, object _)
    {
        object db_kv = RT.get(signals, DbKvKey);
        object global_fields = RT.get(signals, GameFieldMapKey);
        // Passing true as the second argument means a lone id survives whenever it has an entry in
        // the game field map, while two or more ids are kept only if their field has
        // :field/global-queue? set. Example: on-going [7] keeps 7 if the map holds 7; [7 8] keeps
        // only the global-queue fields. The result is a lazy seq from clojure.core/filter.
        return ((IFn)(FilterInvalidFieldIdsVar.getRawRoot())).invoke(global_fields, Magic.Constants.True, ((IFn)(db_kv)).invoke(OnGoingKey));
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [db-kv game-field-map], the two keys OnGoingFieldIds reads, in that order; a missing key
/// gives nil in its slot.
/// </summary>
public class GameFieldMapAccessor : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword GameFieldMapKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static GameFieldMapAccessor()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        GameFieldMapKey = Keyword.intern("design", "game-field-map");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object db_kv = RT.get(arg_map, DbKvKey);
        object global_fields = RT.get(arg_map, GameFieldMapKey);
        return (APersistentVector)RT.vector(new object[] { db_kv, global_fields });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Returns the field-queue namespaced legacy-game-history value from db-kv. It has the same
/// precondition as the other accessors: db-kv must be callable.
/// </summary>
public class LegacyGameHistoryAccessor : AFunction
{
    internal static Keyword DbKvKey;
    internal static Keyword LegacyGameHistoryKey;

    static LegacyGameHistoryAccessor()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        LegacyGameHistoryKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "legacy-game-history");
    }

    public override object invoke(object signals, object _)
    {
        object db_kv = RT.get(signals, DbKvKey);
        return ((IFn)(db_kv)).invoke(LegacyGameHistoryKey);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [db-kv], the only key LegacyGameHistoryAccessor reads.
/// </summary>
public class DbKvSelectorTwo : AFunction
{
    internal static Keyword DbKvKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static DbKvSelectorTwo()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object db_kv = RT.get(arg_map, DbKvKey);
        return (APersistentVector)RT.vector(new object[] { db_kv });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Hands the game-field entry of the signals to the function bound to the game-name-map var. The
/// var root is fetched on every call, so rebinding it takes effect immediately.
/// </summary>
public class GameNameMapLookup : AFunction
{
    internal static Keyword GameFieldKey;
    internal static Var GameNameMapVar;

    static GameNameMapLookup()
    {
        GameFieldKey = Keyword.intern(null, "game-field");
        GameNameMapVar = RT.var("nornerio.integrated-client.design.field-queue", "game-name-map");
    }

    public override object invoke(object signals, object _)
    {
        object game_field = RT.get(signals, GameFieldKey);
        return ((IFn)(GameNameMapVar.getRawRoot())).invoke(game_field);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [game-field], the one key GameNameMapLookup reads; a missing key gives [nil].
/// </summary>
public class GameFieldAccessor : AFunction
{
    internal static Keyword GameFieldKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static GameFieldAccessor()
    {
        GameFieldKey = Keyword.intern(null, "game-field");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object game_field = RT.get(arg_map, GameFieldKey);
        return (APersistentVector)RT.vector(new object[] { game_field });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Passes design/field-history and design/game-field-map from the signals to last-queue-field. That
/// function returns the game field entry for the history key with the largest :last-queue-time, or
/// nil for an empty history.
/// </summary>
public class LastQueueFieldSelector : AFunction
{
    internal static Keyword FieldHistoryKey;
    internal static Keyword GameFieldMapKey;
    internal static Var LastQueueFieldVar;

    static LastQueueFieldSelector()
    {
        FieldHistoryKey = Keyword.intern("design", "field-history");
        GameFieldMapKey = Keyword.intern("design", "game-field-map");
        LastQueueFieldVar = RT.var("nornerio.integrated-client.design.field-queue", "last-queue-field");
    }

    public override object invoke(object signals, object _)
    {
        object field_history = RT.get(signals, FieldHistoryKey);
        object game_field_map = RT.get(signals, GameFieldMapKey);
        return ((IFn)(LastQueueFieldVar.getRawRoot())).invoke(field_history, game_field_map);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [field-history game-field-map] in the same order that LastQueueFieldSelector passes them
/// on.
/// </summary>
public class FieldHistoryAndMapSelector : AFunction
{
    internal static Keyword FieldHistoryKey;
    internal static Keyword GameFieldMapKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static FieldHistoryAndMapSelector()
    {
        FieldHistoryKey = Keyword.intern("design", "field-history");
        GameFieldMapKey = Keyword.intern("design", "game-field-map");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object field_history = RT.get(arg_map, FieldHistoryKey);
        object game_field_map = RT.get(arg_map, GameFieldMapKey);
        return (APersistentVector)RT.vector(new object[] { field_history, game_field_map });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}

/// <summary>
/// Indexes the game-field sequence by each field's :field/id, zipping the list of ids with the
/// fields themselves.
/// </summary>
public class FieldIdZipper : AFunction
{
    internal static Keyword GameFieldKey;
    internal static Keyword FieldIdKey;
    internal static Var ZipMapVar;
    internal static Var MapVar;

    static FieldIdZipper()
    {
        GameFieldKey = Keyword.intern(null, "game-field");
        FieldIdKey = Keyword.intern("field", "id");
        ZipMapVar = RT.var("clojure.core", "zipmap");
        MapVar = RT.var("clojure.core", "map");
    }

    public override object invoke(object signals, object _)
    {
        object game_field = RT.get(signals, GameFieldKey);
        // Example: [{:field/id 1} {:field/id 2}] gives {1 {:field/id 1}, 2 {:field/id 2}}. zipmap
        // associates in order, so if two fields share an id the later one wins. A field without
        // :field/id is keyed under nil, and a nil game-field gives an empty map.
        return ((IFn)(ZipMapVar.getRawRoot())).invoke(((IFn)(MapVar.getRawRoot())).invoke(FieldIdKey, game_field), game_field);
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Returns [game-field], the one key FieldIdZipper reads.
/// </summary>
public class GameFieldSelector : AFunction
{
    internal static Keyword GameFieldKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static GameFieldSelector()
    {
        GameFieldKey = Keyword.intern(null, "game-field");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public APersistentVector invokeTyped(object args)
    {
        object is_seq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        object arg_map = (((null != is_seq) && !((is_seq is bool) && !((bool)(is_seq)))) ? ((object)(PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(args)))) : ((object)(args)));
        object game_field = RT.get(arg_map, GameFieldKey);
        return (APersistentVector)RT.vector(new object[] { game_field });
    }

    public override object invoke(object args)
    {
        return invokeTyped((args));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}
